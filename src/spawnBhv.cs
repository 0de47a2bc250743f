using UnityEngine;
using System.Collections;

[System.Serializable]
public class spawnBhv : MonoBehaviour
{
	public virtual void  Start (){
		StartCoroutine(TurnOff());
	}

	/// <summary>
	/// Each time a spawn turns the marker on again, the timer starts anew.
	/// </summary>
	public virtual void  OnEnable (){
		StartCoroutine(TurnOff());
	}

	public virtual IEnumerator  TurnOff (){
		yield return new WaitForSeconds (.25f);
		gameObject.SetActive(false);
	}
}
