/*
 * Moves a collectable left at speed units per second and, once its x passes -1, deactivates it
 * rather than destroying it.
 */
using System;
	using UnityEngine;
	
	[Serializable]
	public class collectable : MonoBehaviour
	{
	    public Single speed;
	 
	    public void Start()
	    {
	        
	    }
	 
	    public void Update()
	    {
	        Vector3 position = transform.position;
	        position.x = transform.position.x - speed * Time.deltaTime;
	        transform.position = position;
	 
	        if (transform.position.x < -1)
	        {
	            Return();
	        }
	    }
	 
	    public void Return()
	    {
	        gameObject.SetActive(false);
	    }
	}
