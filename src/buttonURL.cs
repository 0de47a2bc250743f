/*
 * Pressed opens the configured URL through the platform's default handler.
 */
using System;
	using UnityEngine;
	
	[Serializable]
	public class buttonURL : MonoBehaviour
	{
	    public String URL;
	 
	    public void Pressed()
	    {
	        Application.OpenURL(URL);
	    }
	}
