/*
 * Shows a character slot as locked or unlocked from a PlayerPrefs flag keyed by its number; Unlock
 * saves 1 under that key and hides the lock.
 */
using System;
	using UnityEngine;
	
	[Serializable]
	public class customiseBehaviour : MonoBehaviour
	{
	    public Int32 number;
	 
	    public Int32 unlocked;
	 
	    public Boolean alwaysUnlocked;
	 
	    public GameObject myLock;

	    public void Start()
	    {
	        
	        if (alwaysUnlocked)
	        {
	            Unlock();
	        }
	 
	        // This read comes after Unlock may have saved the flag, and a missing key reads 0,
	        // meaning locked.
	        unlocked = PlayerPrefs.GetInt("CharacterUnlock" + number);
	 
	        if (unlocked == 1)
	        {
	            myLock.SetActive(false);
	        }
	    }
	 
	    public void Update()
	    {
	        
	    }
	 
	    public void Unlock()
	    {
	        unlocked = 1;
	        PlayerPrefs.SetInt("CharacterUnlock" + number, unlocked);
	        myLock.SetActive(false);
	    }
	}
