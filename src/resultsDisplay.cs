/*
 * Hides its object on start, so it shows only when enabled elsewhere.
 */
using UnityEngine;

[System.Serializable]
public class resultsDisplay : MonoBehaviour
{
	public virtual void  Start (){
		gameObject.SetActive(false);
	}

	public virtual void  Update (){
	}
}
