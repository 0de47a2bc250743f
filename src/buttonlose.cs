/*
 * ShowMenu runs the controller's gameOver coroutine on this button's own object, so its waits
 * depend on this object staying active.
 */
using System;
	using UnityEngine;
	
	[Serializable]
	public class buttonlose : MonoBehaviour
	{
	    private Ray ray;
	    public gameMasterController GMC;
	    private RaycastHit2D rayCastTap;
	 
	    public void Start()
	    {
	        GMC = Camera.main.GetComponent<gameMasterController>();
	    }
	 
	    public void ShowMenu()
	    {
	       StartCoroutine(GMC.gameOver());
	    }
	}
