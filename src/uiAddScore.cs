/*
 * Fades a text out over one second after it is enabled, then disables it; re-enabling restores
 * full opacity.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class uiAddScore : MonoBehaviour
{
	public Text tm;
	
	public virtual void  OnEnable (){
		tm.color = new Color(tm.color.r, tm.color.g, tm.color.b, 1f);
	}
	
	// Update is called once per frame
	public virtual void  Update (){
		tm.color = new Color(tm.color.r, tm.color.g, tm.color.b, tm.color.a - Time.deltaTime);
		if(tm.color.a <= 0)
			gameObject.SetActive(false);
	}
}
