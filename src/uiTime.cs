/*
 * Shows the local time as 24-hour HH:mm, refreshed every 0.2 seconds for as long as the coroutine
 * runs.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

[System.Serializable]
public class uiTime : MonoBehaviour
{
	public Text tm;
	public virtual void  Start (){
		StartCoroutine (Updatetime());
	}
	
	public virtual IEnumerator  Updatetime (){
		while(true){
			System.DateTime today = System.DateTime.Now;
			tm.text = today.ToString("HH:mm");
			yield return new WaitForSeconds(.2f);
		}
	}
}
