/*
 * Empty behaviour: Start and Update contain no code, so attaching it has no effect.
 */
using System;
	using UnityEngine;
	
	[Serializable]
	public class buttonCustomise : MonoBehaviour
	{
	    public void Start()
	    {
	        
	    }
	 
	    public void Update()
	    {
	       
	    }
	}
