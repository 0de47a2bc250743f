/*
 * Shows a loading card for 2.5 seconds, fades it out and then loads the scene named levelName.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class loadingScreen : MonoBehaviour
{
	public string levelName;
	public bool fadeOut;
	
	public  IEnumerator  Start (){
		yield return new WaitForSeconds (2.5f);
		fadeOut = true;
	}
	
	// Update is called once per frame
	public virtual void  Update (){
		// Alpha falls 0.025 per frame rather than per second, so a fade from 1 always takes 40
		// frames, whatever the frame rate.
		if(GetComponent<Renderer>().material.color.a > 0 && fadeOut == true){
			this.gameObject.GetComponent<Renderer>().material.color = new Color(this.gameObject.GetComponent<Renderer>().material.color.r,
			                                                                    this.gameObject.GetComponent<Renderer>().material.color.g,
			                                                                    this.gameObject.GetComponent<Renderer>().material.color.b,
			                                                                    this.gameObject.GetComponent<Renderer>().material.color.a - 0.025f);
		}
		// Loading waits until the alpha reaches zero.
		if(GetComponent<Renderer>().material.color.a <= 0)
			Application.LoadLevel(levelName);
	}
}
