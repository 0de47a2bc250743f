/*
 * Shows GMC.playerCoins in the text, refreshed every frame from the main camera's controller.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class uiCoins : MonoBehaviour
{
	public Text tm;
	public gameMasterController GMC;
	
	public virtual void  Start (){
		GMC = Camera.main.GetComponent<gameMasterController>();
	}
	
	// Update is called once per frame
	public virtual void  Update (){
		tm.text = "" + GMC.playerCoins;
	}
}
