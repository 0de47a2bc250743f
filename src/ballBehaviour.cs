/*
 * Records which of the hit, six or miss triggers the ball last entered, and plays the ground sound
 * on landing, both only while the controller reports play. Leaving the world trigger sets
 * ballLost, which ballController polls to reset the ball.
 */
using System;
	using UnityEngine;
	
	[Serializable]
	public class ballBehaviour : MonoBehaviour
	{
	    public String contact;
	    /// <summary>
	    /// Static, so all balls share it; each ball's Start reassigns it from the main camera's
	    /// controller.
	    /// </summary>
	    [NonSerialized]
	    public static gameMasterController GMC;
	    public Boolean ballLost;
	 
	    public AudioSource audioCrowd;
	    public AudioSource audioGround;
	 
	    public Rigidbody2D rb;
	 
	    public void Start()
	    {
	        rb = GetComponent<Rigidbody2D>();
	        GMC = Camera.main.GetComponent<gameMasterController>();
	    }
	 
	    public void Update()
	    {
	       
	    }
	 
	    public void OnTriggerEnter2D(Collider2D other)
	    {
	        if (GMC.playing)
	        {
	            if (other.tag == "hit")
	            {
	                contact = "hit";
	            }
	 
	            if (other.tag == "six")
	            {
	                contact = "six";
	            }
	 
	            if (other.tag == "miss")
	            {
	                contact = "miss";
	            }
	        }
	        
	    }
	 
	 
	    public void OnCollisionEnter2D(Collision2D collision)
	    {
	        if (GMC.playing)
	        {
	            if (collision.gameObject.tag == "ground")
	            {
	                audioGround.Play();
	            }
	        }
	    }
	 
	    /// <summary>
	    /// Not gated by playing, so the ball counts as lost even outside a game.
	    /// </summary>
	    public void OnTriggerExit2D(Collider2D other)
	    {
	        if (other.tag == "world")
	        {
	            ballLost = true;
	        }
	    }
	}
