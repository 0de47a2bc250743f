/*
 * Fades a UI Image from opaque to transparent by 0.025 alpha per frame, then destroys its object.
 */
using System;
	using UnityEngine;
	using UnityEngine.UI;
	
	[Serializable]
	public class fadeIn : MonoBehaviour
	{
	    public gameMasterController GMC;
	 
	    public Boolean fadeOut;
	 
	    public void Start()
	    {
	        Color startColor = gameObject.GetComponent<UnityEngine.UI.Image>().color;
	        startColor.a = 1;
	        gameObject.GetComponent<UnityEngine.UI.Image>().color = startColor;
	        GMC = Camera.main.GetComponent<gameMasterController>();
	 
	        fadeOut = true;
	    }
	 
	    public void Update()
	    {

	        if (GetComponent<UnityEngine.UI.Image>().color.a > 0 && fadeOut)
	        {
	            Color newColor = gameObject.GetComponent<UnityEngine.UI.Image>().color;
	            // The step is per frame, not per second: about 40 frames, or 0.67 s at 60 fps.
	            newColor.a = newColor.a - 0.025f;
	            gameObject.GetComponent<UnityEngine.UI.Image>().color = newColor;
	        }
	 
	        // Destroys the object once alpha reaches 0, even if fadeOut is false.
	        if (GetComponent<UnityEngine.UI.Image>().color.a <= 0)
	        {
	            Destroy(gameObject);
	        } 
	    }
	}
