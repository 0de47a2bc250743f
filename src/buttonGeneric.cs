/*
 * Eases a UI element between a shown pose, taken from its starting transform, and a hidden pose
 * offset by offsetTransform. Start snaps it hidden, and Update then lerps position and scale
 * toward whichever targets hide or show last set, but only once offsetDelay seconds have passed
 * since Start or the latest show.
 */
using System;
	using UnityEngine;
	
	[Serializable]
	public class buttonGeneric : MonoBehaviour
	{
	    public Vector3 offsetTransform;
	    public Vector3 offsetScale;
	    public Single offsetDelay;
	 
	    private Vector3 showLoc;
	    private Vector3 showSca;
	    private Vector3 hideLoc;
	    private Vector3 hideSca;
	 
	 
	    private Vector3 tgtLoc;
	    private Vector3 tgtSca;
	 
	    private Single startTime;
	 
	    public Boolean autoShow;
	 
	    public void Start()
	    {
	        showLoc = transform.localPosition;
	        showSca = transform.localScale;
	        hideLoc = showLoc+offsetTransform;
	        // offsetScale is the absolute hidden scale, unlike the location, which adds its offset
	        // to the shown position.
	        hideSca = offsetScale;
	        transform.localPosition= showLoc+offsetTransform;
	        transform.localScale = offsetScale;
	        startTime = Time.time;
	        setUp();
	    }
	 
	    public void Update()
	    {
	        if (Time.time > startTime + offsetDelay)
	        {
	            // At 60 fps each frame closes about 13% (8/60) of the remaining gap, giving an
	            // ease-out.
	            transform.localPosition = Vector3.Lerp(transform.localPosition, tgtLoc, Time.deltaTime * 8);
	            transform.localScale = Vector3.Lerp(transform.localScale, tgtSca, Time.deltaTime * 8);
	        }
	 
	    }
	 
	    public void setUp()
	    {
	        tgtLoc = hideLoc;
	        tgtSca = hideSca;
	        if (autoShow)
	        {
	            show();
	        }
	       
	    }
	 
	    public void hide()
	    {
	        tgtLoc = hideLoc;
	        tgtSca = hideSca;
	    }
	 
	    public void show()
	    {
	        startTime = Time.time;
	        tgtLoc = showLoc;
	        tgtSca = showSca;
	    }
	}
