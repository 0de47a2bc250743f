/*
 * Writes GMC.bestScore into the text every frame, using the controller on the main camera.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class uiBestScore : MonoBehaviour
{
	public Text tm;
	public gameMasterController GMC;
	
	public virtual void  Start (){
		GMC = Camera.main.GetComponent<gameMasterController>();
	}
	
	public virtual void  Update (){
		tm.text = "" + GMC.bestScore;
	}
}
