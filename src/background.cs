/*
 * Scrolls its object left by speed world units per second, scaled by frame time so the rate does
 * not depend on framerate.
 */
using System;
	using UnityEngine;
	
	[Serializable]
	public class background : MonoBehaviour
	{
	    public float speed;
	 
	    public void Start()
	    {
	        
	    }
	 
	    public void Update()
	    {
	        Vector3 position = transform.position;
	        position.x = transform.position.x - speed * Time.deltaTime;
	        transform.position = position;
	    }
	}
