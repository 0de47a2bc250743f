/*
 * Shows the current round score from GMC.currentScore, refreshed every frame.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class uiCurrentScore : MonoBehaviour
{
	public Text tm;
	public gameMasterController GMC;
	
	public virtual void  Start (){
		GMC = Camera.main.GetComponent<gameMasterController>();
	}
	
	public virtual void  Update (){
		tm.text = "" + GMC.currentScore;
	}
}
