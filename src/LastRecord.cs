using UnityEngine;
using UnityEngine.UI;
using SmartLocalization;


public class LastRecord : MonoBehaviour {


	// Update is called once per frame
	void Update () {

		// Rebuilt every frame, so a new best distance or a language change shows at once.
		this.GetComponent<Text>().text = LanguageManager.Instance.GetTextValue("best") + " " + globales.maxDistance.ToString();

	}
}
