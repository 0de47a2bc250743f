/*
 * Drives the game from the main camera. Start loads saved progress, sends a boot analytics event,
 * starts social sign-in, gathers UI elements by tag and shows the menu. gameStart zeroes the score
 * and starts gamePlay. The gameOver coroutine banks coins, saves stats, reports achievements and
 * any new best, may play an ad, then shows the end screen. EndScreen and CountXP fill the xp bar,
 * and LevelUp carries surplus XP into the next level. Update keeps the camera trailing the game.
 */
using System;
	using System.Collections;
	using System.Collections.Generic;
	using UnityEngine;
	using UnityEngine.Analytics;
	using UnityEngine.SocialPlatforms;
	using UnityEngine.UI;

	[Serializable]
	public class gameMasterController : MonoBehaviour
	{
	    
	    // testing
	    public Boolean testing;
	    
	    // tags
	
	    public GameObject[] menuTaggedObjects;
	    /// <summary>
	    /// Filled in Start by tag lookup; every entry needs a buttonGeneric, because the show and
	    /// hide loops call it on each one.
	    /// </summary>
	    public GameObject[] endTaggedObjects;
	    public GameObject[] playTaggedObjects;
	    
		public GameObject[] socialTaggedObjects;
		public GameObject[] charunlockTaggedObjects;
	 
	    /// <summary>
	    /// True from gameStart until gameOver; the ball reacts to triggers and ground hits only
	    /// while it is set.
	    /// </summary>
	    public Boolean playing;
	
	    /// <summary>
	    /// Reset in gameStart; at game over it is added to coins, and times 100 it becomes the XP
	    /// earned.
	    /// </summary>
	    public Int32 currentScore;
	    public Int32 playerCoins;
	    public Int32 bestScore;
	    /// <summary>
	    /// A static flag set by Update as soon as the score passes the best, then read and cleared
	    /// by gameOver.
	    /// </summary>
	    [NonSerialized]
	    public static Boolean newBestScore;
	 
	    public GameObject resultsDisplay;
	    public GameObject nhsDisplay;
	    public GameObject bestScoreDisplay;
	 
	    public GameObject game;
	 
	    /// <summary>
	    /// Set by the sign-in callback; the leaderboard button shows the board only when this is
	    /// true.
	    /// </summary>
	    public Boolean loggedIn;
	    public String leaderboard;
	 
	    // fade black
	    public GameObject black;

	 
	    // first time load - advertising
	    public Int32 ftLoad;
	    /// <summary>
	    /// Counts games finished since launch or since the last ad; gameOver plays an ad after
	    /// every third game and resets it.
	    /// </summary>
	    public Int32 playsThisSession;
	 
	    // analytics stuff
	    public Single totalScore;
	    public Single reportHits;
	    public Single reportAccuracy;
	    public Single reportCharactersUnlocked;
	    public Single totalSessions;
	    public Single totalPlays;
	    /// <summary>
	    /// Computed in Start as totalPlays / totalSessions after the session count is incremented,
	    /// so a fresh install divides by 1, not 0.
	    /// </summary>
	    public Single reportPlaysPerSession;
	 
	    // advertising objects
	    public GameObject simpleAds;
	 
	    // xp bars and level
	    public progressBar xpBar;
		public Int32 level;
		public Single xpStart;
		/// <summary>
		/// The XP needed for the current level is 1000 + level² × 100, so level 0 needs 1000 and
		/// level 3 needs 1900.
		/// </summary>
		public Single xpReq;
		public Int32 xpNew;
		public Text lvlText;
		public Text lText;
		public Text nlText;
	 
	    public Boolean onEndScreen;
	 
	    public Single xpPercent;
	    
	    public void Start()
	    {
	        
	        // find first time load value
	        ftLoad = PlayerPrefs.GetInt("ftLoad");
	        // A missing key reads 0, so the first launch only records the flag, and every later
	        // launch plays an ad at start.
	        if (ftLoad == 0)
	        {
	            PlayerPrefs.SetInt("ftLoad", 1);
	        }
	        else
	        {
	            playAd();
	        }
	        
	        // sessions played
	        totalSessions = PlayerPrefs.GetInt("totalSessions");
	        totalSessions = totalSessions + 1;
	        PlayerPrefs.SetInt("totalSessions", (Int32)totalSessions);
	        
	        
	        totalScore = PlayerPrefs.GetInt("totalScore");
	        totalPlays = PlayerPrefs.GetInt("totalPlays");
	        playerCoins = PlayerPrefs.GetInt("Player Coins");
	        
	        // playsPerSession
	        reportPlaysPerSession = totalPlays / totalSessions;
	        
	        // other analytics
	        reportCharactersUnlocked = PlayerPrefs.GetInt("CharactersUnlocked");
	        
	        
	        Dictionary<String, object> paramsBoot = new Dictionary<String, object>();
	        paramsBoot.Add("coins",playerCoins);
	        paramsBoot.Add("six accuracy",reportAccuracy);
	        paramsBoot.Add("sessions played",totalSessions);
	        paramsBoot.Add("games played",totalPlays);
	        paramsBoot.Add("games per session",reportPlaysPerSession);
	        paramsBoot.Add("characters unlocked",reportCharactersUnlocked);
	        Analytics.CustomEvent("Boot", paramsBoot);
	        
	        // sign in; the answer decides whether the leaderboard can be shown
	        Social.localUser.Authenticate((bool success) => {
	            // The callback can arrive later; until then loggedIn keeps its prior value.
	            loggedIn = success;
	        });
	        
	        
	        // initial code for keeping black
	        black.SetActive(true);
	        this.resultsDisplay.SetActive(false);
	 
	        
	 
	        // Tag lookups run once and find only active objects, so elements must be active at
	        // Start to be shown or hidden later.
	        menuTaggedObjects = GameObject.FindGameObjectsWithTag("menu");
	        endTaggedObjects = GameObject.FindGameObjectsWithTag("end");
	        playTaggedObjects = GameObject.FindGameObjectsWithTag("play");
	        
	        socialTaggedObjects = GameObject.FindGameObjectsWithTag("social");
			charunlockTaggedObjects = GameObject.FindGameObjectsWithTag("charunlock");
	 
	        bestScore = PlayerPrefs.GetInt("High Score");
	        playerCoins = PlayerPrefs.GetInt("Player Coins");
	        level = PlayerPrefs.GetInt("level");
	        xpStart = PlayerPrefs.GetInt("xpStart");
	        lvlText.text =  "" + level;
	        
	  
	        showMenu();
	    }
	 
	    public void Update()
	    {
	        // game is centred around 1.3, slowly manuevre towards game to line up with ball.
	        Vector3 position = transform.position;
	        // Eases the camera's x toward game x + 1.3; at 60 fps each frame closes about 8%
	        // (5/60) of the gap.
	        position.x = Mathf.Lerp(transform.position.x, game.transform.position.x + 1.3f, 5 * Time.deltaTime);
	        transform.position = position;
	        
	        if (currentScore > bestScore)
	        {
	            newBestScore = true;
	            bestScore = currentScore;
	        }
	 
	        // Any tap on the end screen, not just a button, returns to the menu.
	        if (Input.GetMouseButtonDown(0) && onEndScreen)
	        {
	            onEndScreen = false;
	            showMenu();
	            hideEndScreen();
	        }
	    }
	 
	    /// <summary>
	    /// playing is set before gamePlay.startPlay, so the ball's trigger and ground handlers are
	    /// active for the new run.
	    /// </summary>
	    public void gameStart()
	    {
	        hideMenu();
	        playing = true;
	        currentScore = 0;
	        showHUD();
	        game.GetComponent<gamePlay>().startPlay();
	    }

		public void SocialUI()
		{
			hideMenu();
			for (var i = 0; i < socialTaggedObjects.Length; i++)
			{
				socialTaggedObjects[i].GetComponent<buttonGeneric>().show();
			}
		}

		public void SocialUIClose()
		{
			for (var i = 0; i < socialTaggedObjects.Length; i++)
			{
				socialTaggedObjects[i].GetComponent<buttonGeneric>().hide();
				showMenu();
			}
		}
	 
	    public void hideMenu()
	    {
	        for (var i = 0; i < menuTaggedObjects.Length; i++)
	        {
	            menuTaggedObjects[i].GetComponent<buttonGeneric>().hide();
	        }
	    }
	 
	    public void showMenu()
	    {
	        for (var i = 0; i < menuTaggedObjects.Length; i++)
	        {
	            menuTaggedObjects[i].GetComponent<buttonGeneric>().show();
	        }
	    }
	 
	    public void hideEndScreen()
	    {
	        for (var i = 0; i < endTaggedObjects.Length; i++)
	        {
	            endTaggedObjects[i].GetComponent<buttonGeneric>().hide();
	        }
	    }
	 
	    public void showEndScreen()
	    {
	        for (var i = 0; i < endTaggedObjects.Length; i++)
	        {
	            endTaggedObjects[i].GetComponent<buttonGeneric>().show();
	        }
	    }
	   
	    public void hideHUD()
	    {
	        for (var i = 0; i < playTaggedObjects.Length; i++)
	        {
	            playTaggedObjects[i].GetComponent<buttonGeneric>().hide();
	        }
	    }
	 
	    public void showHUD()
	    {
	        for (var i = 0; i < playTaggedObjects.Length; i++)
	        {
	            playTaggedObjects[i].GetComponent<buttonGeneric>().show();
	        }
	    }
	 
	    public IEnumerator gameOver()
	    {
	        hideHUD();
	       
	        print("game over");
	        playing = false;
	        playerCoins = playerCoins + currentScore;
	        totalPlays = totalPlays + 1;
	        playsThisSession++;
	 
	        PlayerPrefs.SetInt("totalPlays", (Int32)totalPlays);
	        // bestScore was already raised by Update during play, so this saves the new best, if
	        // there is one.
	        PlayerPrefs.SetInt("High Score", bestScore);
	        PlayerPrefs.SetInt("Player Coins", playerCoins);
	        PlayerPrefs.SetInt("totalScore", (Int32)totalScore);
 	 
	       
	        
			// Each threshold is reported every game once reached, so a best of 35 reports the 10,
			// 20 and 30 achievements.
			if (bestScore >= 10)
	        {
	            Social.ReportProgress("ACHIEVEMENT_SCORE_10_ID", 100.0f, (bool success) => {
	            });
	        }
	       
	        if (bestScore >= 20)
	        {
	            Social.ReportProgress("ACHIEVEMENT_SCORE_20_ID", 100.0f, (bool success) => {
	            });
	        }
	        if (bestScore >= 30)
	        {
	            Social.ReportProgress("ACHIEVEMENT_SCORE_30_ID", 100.0f, (bool success) => {
	            });
	        }        
	        if (bestScore >= 40)
	        {
	            Social.ReportProgress("ACHIEVEMENT_SCORE_40_ID", 100.0f, (bool success) => {
	            });
	        }
	        if (bestScore >= 50)
	        {
	            Social.ReportProgress("ACHIEVEMENT_SCORE_50_ID", 100.0f, (bool success) => {
	            });
	        }
	        
	      
	        // Only a beaten best sends the analytics event, posts to the leaderboard and shows the
	        // new-best panel in place of the best-score one.
	        if (newBestScore)
	        {
	            Dictionary<String, object> paramsNHS = new Dictionary<String, object>();
	            paramsNHS.Add("high score",bestScore);
	            Analytics.CustomEvent("New High Score", paramsNHS);
	            
				Social.ReportScore(bestScore, leaderboard, (bool success) => {
				});
	            
	            
	            
	            nhsDisplay.SetActive(true);
	            bestScoreDisplay.SetActive(false);                      
	        }
	        else
	        {
	            nhsDisplay.SetActive(false);
	            bestScoreDisplay.SetActive(true); 
	        }
	        
	        newBestScore = false;
	        
	         this.resultsDisplay.SetActive(true);
	        
	        
	         // After the third game since the last ad, the end screen waits an extra 1.5 s for the
	         // ad, 2 s in all instead of 0.5 s.
	         if (playsThisSession > 2)
	        {            
	            yield return new WaitForSeconds(1.5f); 
	            playsThisSession = 0; 
	            playAd();
	        }      
	        
	        yield return new WaitForSeconds(0.5f);
	        showEndScreen();
	        
	        EndScreen();
	    }
	    
	    /// <summary>
	    /// Skipped when testing; otherwise the ad prefab is spawned at the camera and its instance
	    /// is destroyed after 1 second.
	    /// </summary>
	    public void playAd()
	    {
	        if (!testing)
	        {
	            var ad = Instantiate(simpleAds, this.transform.position, Quaternion.identity);
	            Destroy(ad, 1);
	        }
	    }  
	 
	    
	    
	    /// <summary>
	    /// For example, at level 3 with xpStart 1000, xpReq is 1900, the bar starts at about 0.53,
	    /// and a score of 12 gives xpNew 1200.
	    /// </summary>
	    public void EndScreen()
	    {
	        onEndScreen = true;
	        
	        // find the required xp and what percentage further along they are than xpStart
	        xpReq = 1000+(level*level*100);
	        xpPercent = xpStart / xpReq;
	        
	        xpBar.SetUp();
	        
	        xpNew = currentScore * 100;
	        
	        // Start the coroutine counting XP
	        StartCoroutine(CountXP());
	    } 
	     
	     
	    /// <summary>
	    /// Updates the labels and waits 0.5 s. It then fills the bar toward the new total if that
	    /// fits in this level, or fills the bar completely and leaves xpStart unchanged for LevelUp
	    /// to carry the surplus.
	    /// </summary>
	    public IEnumerator CountXP()
	    {
	        lvlText.text =  "" + level;
	        lText.text = "" + level;
	        nlText.text = "" + (level+1);
	         yield return new WaitForSeconds(0.5f);
	         
	         // if XpStart plus new XP does not exceed xpReq then do this
	         if (xpStart + xpNew <= xpReq)
	        {
	            // Set xpPercent to xpStart plus xpNew divided by xpReq (percentage)
	            xpPercent = (xpStart + xpNew) / xpReq;
	            
	            // set fillBar to true to show xpBar in update()
	            xpBar.fillBar = true;
	            xpStart = xpStart + xpNew;
	        }
	        else
	        {
	            // In the overflow case 1000 + 1200 > 1900, so the bar fills to 1 and xpStart stays
	            // 1000, which is what gets saved here.
	            xpPercent = 1;
	            xpBar.fillBar = true;
	        }
	        
	        PlayerPrefs.SetInt("level", level);
	        PlayerPrefs.SetInt("xpStart", (Int32)xpStart);
	    }
	    
	       
	    /// <summary>
	    /// Continuing the example, level becomes 4, xpNew becomes 1000 + 1200 − 1900 = 300 and
	    /// xpReq becomes 2600. CountXP then fills the bar to 300 / 2600 ≈ 0.12 and saves xpStart
	    /// 300.
	    /// </summary>
	    public void LevelUp()
	    {
	        xpBar.fillBar = false;
	        level++;
	        xpNew = (Int32)(xpStart + xpNew - xpReq);
	        xpStart = 0;
	        xpReq = 1000+(level*level*100);
	        xpPercent = 0;
	        xpBar.SetUp();
	        
	        StartCoroutine(CountXP());
	        
	        // Every threshold at or below the new level is reported again on each level-up.
	        if (level>=1)
	        {
	            Social.ReportProgress("ACHIEVEMENT_LEVEL_1_ID", 100.0f, (bool success) => {
	            });
	        }
	 
	        if (level>=5)
	        {
	            Social.ReportProgress("ACHIEVEMENT_LEVEL_5_ID", 100.0f, (bool success) => {
	            });
	        }
	        if (level>=10)
	        {
	            Social.ReportProgress("ACHIEVEMENT_LEVEL_10_ID", 100.0f, (bool success) => {
	            });
	        }
	        if (level>=20)
	        {
	            Social.ReportProgress("ACHIEVEMENT_LEVEL_20_ID", 100.0f, (bool success) => {
	            });
	        }        
	        if (level>=30)
	        {
	            Social.ReportProgress("ACHIEVEMENT_LEVEL_30_ID", 100.0f, (bool success) => {
	            });
	        }
	        if (level>=40)
	        {
	            Social.ReportProgress("ACHIEVEMENT_LEVEL_40_ID", 100.0f, (bool success) => {
	            });
	        }
	        if (level>=50)
	        {
	            Social.ReportProgress("ACHIEVEMENT_LEVEL_50_ID", 100.0f, (bool success) => {
	            });
	        }
	        
	        
			Social.ReportScore(level, "LEADERBOARD_LEVEL_ID", (bool success) => {
			});
			
	    }
	}
