using System;
	using UnityEngine;
	using UnityEngine.UI;
	
	[Serializable]
	public class buttonAchievements : MonoBehaviour
	{
	    public gameMasterController GMC;
	 
	    public void Start()
	    {
	        GMC = Camera.main.GetComponent<gameMasterController>();
	    }
	 
	    /// <summary>
	    /// Shows the leaderboard only when the controller's loggedIn flag is true.
	    /// </summary>
	    public void Leaderboard()
	    {
	        if (GMC.loggedIn)
	        {
	            Social.ShowLeaderboardUI();
	        }
	    }
	}
