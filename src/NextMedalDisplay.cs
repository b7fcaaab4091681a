/*
 * Each frame, turns on only the child at index globales.level + 1 and hides all others. For
 * example, level 2 leaves only child 3 visible.
 */
using UnityEngine;

public class NextMedalDisplay : MonoBehaviour {
	// Update is called once per frame
	void Update () {

		for (int i=0; i < this.gameObject.transform.childCount; i++) {


			if( i == (globales.level + 1) )
			{
				
				this.gameObject.transform.GetChild(i).gameObject.SetActive(true);
			
			}else
			{
				this.gameObject.transform.GetChild(i).gameObject.SetActive(false);
			}
			
				
		}

	}
}
