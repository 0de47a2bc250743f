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
	 
	    public void OnEnable()
	    {
	        StartCoroutine(OnAwake());
	    }
	 
	    /// <summary>
	    /// Started by OnEnable each time the effect is spawned or turned on; hides it after 0.5 s.
	    /// </summary>
	    public IEnumerator OnAwake()
	    {
	
	        yield return new WaitForSeconds(0.5f);
	        gameObject.SetActive(false);
	    }
	}
