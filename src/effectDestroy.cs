using System;
	using System.Collections;
	using UnityEngine;
	
	[Serializable]
	public class effectDestroy : MonoBehaviour
	{
	    public void Start()
	    {
	        
	    }
	 
	    public void Update()
	    {
	       
	    }
	 
	    /// <summary>
	    /// Unity does not call a method named OnAwake. This hides the effect after 0.5 s only if
	    /// something starts it as a coroutine.
	    /// </summary>
	    public IEnumerator OnAwake()
	    {
	
	        yield return new WaitForSeconds(0.5f);
	        gameObject.SetActive(false);
	    }
	}
