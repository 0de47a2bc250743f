/*
 * Relaunches the ball: each frame it checks the ball's lost flag and, when set, stops the ball,
 * moves it to this object's position and pushes it left again.
 */
using System;
	using UnityEngine;
	
	[Serializable]
	public class ballController : MonoBehaviour
	{
	    public GameObject ball;

	    public void Start()
	    {
	        
	    }
	 
	    public void Update()
	    {
	        if (ball.GetComponent<ballBehaviour>().ballLost)
	        {
	            Reset();
	        }
	 
	    }
	 
	    public void Play()
	    {
	        ball.SetActive(true);
	        ball.GetComponent<ballBehaviour>().rb.AddForce(new Vector2(-20f, 2.5f), ForceMode2D.Force);
	    }
	 
	    public void Reset()
	    {
	        ball.GetComponent<ballBehaviour>().rb.velocity = new Vector2(0, 0);
	        ball.SetActive(false);
	        // Clearing the flag before Play keeps the next Update from resetting the ball a second
	        // time.
	        ball.GetComponent<ballBehaviour>().ballLost = false;
	        ball.transform.position = transform.position;
	        ball.GetComponent<ballBehaviour>().rb.velocity = new Vector2(0, 0);
	        Play();
	    }
	}
