/*
 * Shakes the camera by a static intensity that other code can raise. Each frame the intensity
 * decays, the position jitters in proportion to it, and the camera eases back toward its start.
 */
using System;
	using UnityEngine;
	
	[Serializable]
	public class cameraShake : MonoBehaviour
	{
	    [NonSerialized]
	    public static Int32 shakeInt;
	    public Int32 decrease = 10;
	    public Single magnitude = 0.0125f;
	 
	    public Vector3 cameraStart;
	 
	    public void Start()
	    {
	        cameraStart = transform.position;
	    }
	 
	    public void Update()
	    {
	        if (shakeInt < 0)
	        {
	            shakeInt = 0;
	        }
	 
	        if (shakeInt != 0)
	        {
	            // With decrease 10 at 60 fps, 30 becomes 25; the cast truncates, so 5 becomes 4.
	            shakeInt = (Int32)(shakeInt - decrease * shakeInt * Time.deltaTime);
	        }
	 
	        if (shakeInt > 0)
	        {
	            Vector3 sidepos = transform.position;
	            // The range is ±magnitude × shakeInt / 10, so at shakeInt 10 the jitter is ±0.0125
	            // units.
	            sidepos.x = sidepos.x + UnityEngine.Random.Range(-magnitude * shakeInt, magnitude * shakeInt) / 10;
	            transform.position = sidepos;
	            Vector3 uppos = transform.position;
	            uppos.y = uppos.y + UnityEngine.Random.Range(-magnitude * shakeInt, magnitude * shakeInt) / 10;
	            transform.position = uppos;
	        }
	 
	        transform.position = Vector3.Lerp(transform.position, cameraStart, Time.deltaTime * 10);
	 
	 
	    }
	}
