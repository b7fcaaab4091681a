/*
 * Reveals one medal per reached level. showMedals hides all children, then animPics turns on
 * children 0 through globales.level - 1, 0.1 seconds apart, replaying each child's EasyTween
 * animation.
 */
using UnityEngine;
using System.Collections;

public class HudPics : MonoBehaviour {
	public AnimationCurve anim0;
	public AnimationCurve anim1;


	public void showMedals()
	{ 
		clearPics ();
		StartCoroutine("animPics");
	}

	IEnumerator animPics()
	{
		// Needs at least globales.level children, and level 0 shows none.
		for (int i=0; i < globales.level; i++) {

			this.gameObject.transform.GetChild(i).gameObject.SetActive(true);
			this.gameObject.transform.GetChild(i).gameObject.GetComponent<EasyTween>().ChangeSetState(false);
            this.gameObject.transform.GetChild(i).gameObject.GetComponent<EasyTween>().OpenCloseObjectAnimation();
			yield return new WaitForSeconds(0.1f);
		}	
	}

	void clearPics()
	{ 
		for (int i=0; i < this.gameObject.transform.childCount; i++) {
			
			this.gameObject.transform.GetChild(i).gameObject.SetActive(false);
			
		}	
	}
}
