/*
 * Plays a tick at a random pitch between 0.9 and 1.1, so repeated ticks vary.
 */
using UnityEngine;

[System.Serializable]
public class tumblerAudio : MonoBehaviour
{
	public AudioSource audioTick;
	public virtual void  Start (){
	}

	public virtual void  Tick (){
		audioTick.pitch = Random.Range (.9f, 1.1f);
		audioTick.Play ();
	}
}
