/*
 * Pins the object's y to 0 every frame, leaving x and z as they are.
 */
using UnityEngine;

[System.Serializable]
public class shadowController : MonoBehaviour
{
	public virtual void  Start (){
	}
	
	public virtual void  Update (){
		this.transform.position = new Vector3(this.transform.position.x, 0, this.transform.position.z);
	}
}
