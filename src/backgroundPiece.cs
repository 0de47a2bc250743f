/*
 * Recycles a scrolling tile: once its world x drops below -4, it jumps 24 local units to the
 * right.
 */
using System;
	using UnityEngine;
	 
	[Serializable]
	public class backgroundPiece : MonoBehaviour
	{
	    public void Update()
	    {
			if (transform.position.x < -4)
			{
				Vector3 position = transform.localPosition;
				position.x = transform.localPosition.x + 24;
				transform.localPosition = position;
			}		
	    }
	}
