/*
 * On a click or tap, a zero-length raycast at the pointer tests whether this object's collider was
 * hit and, if so, asks the controller to hide the menu; HideMenu instead starts the game through
 * gameStart.
 */
using System;
	using UnityEngine;
	 
	[Serializable]
	public class buttonPlay : MonoBehaviour
	{
	    private Ray ray;
	    private RaycastHit2D rayCastTap;
	 
	    public void Start()
	    {
	        
	    }
	 
	    public void Update()
	    {
	        if (Input.GetMouseButtonDown(0))
	        {
	            rayCastTap = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
	            if (rayCastTap.transform == gameObject.transform)
	            {
	                Camera.main.GetComponent<gameMasterController>().hideMenu();
	            }      
	        }
	 
	    }
	 
	    public void HideMenu()
	    {
	        Camera.main.GetComponent<gameMasterController>().gameStart();
	    }
	}
