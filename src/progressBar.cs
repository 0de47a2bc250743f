/*
 * Animates an Image fill up to the experience fraction in GMC.xpPercent and calls GMC.LevelUp when
 * the bar fills.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class progressBar : MonoBehaviour
{
	public float progress;
	public Vector2 pos = new Vector2(20, 40);
	public Vector2 size = new Vector2(60, 20);
	public gameMasterController GMC;
	public bool fillBar;
	public bool done;
	
	public virtual void  Start (){
		GMC = Camera.main.GetComponent<gameMasterController>();
	}
	
	public virtual void  Update (){
		// While fillBar is set, the fill rises 0.5 per second up to xpPercent, so filling from
		// empty to full takes two seconds.
		if(fillBar == true && GetComponent<Image>().fillAmount < GMC.xpPercent){
			GetComponent<Image>().fillAmount = GetComponent<Image>().fillAmount + .5f * Time.deltaTime;
		}

		// Clearing fillBar first makes LevelUp fire once per fill.
		if(fillBar == true && GetComponent<Image>().fillAmount >= 1){
			fillBar = false;
			GMC.LevelUp();
		}
	}

	public virtual void  SetUp (){
		GetComponent<Image>().fillAmount = GMC.xpPercent;
		done = false;
	}
}
