using UnityEngine;
using System.Collections;

[System.Serializable]
public class spawnBhv : MonoBehaviour
{
	public virtual void  Start (){
		StartCoroutine(TurnOff());
	}

	/// <summary>
	/// Unity does not call OnAwake by itself, so the timer starts only from Start or an explicit
	/// call.
	/// </summary>
	public virtual void  OnAwake (){
		StartCoroutine(TurnOff());
	}

	public virtual IEnumerator  TurnOff (){
		yield return new WaitForSeconds (.25f);
		gameObject.SetActive(false);
	}
}
