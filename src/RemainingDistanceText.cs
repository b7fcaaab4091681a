/*
 * Each frame, shows on the attached UI Text how far remains to the target in
 * ProgController.nextChallenge, or a localized reached text once the count is past it.
 */
using UnityEngine;
using SmartLocalization;

public class RemainingDistanceText : MonoBehaviour {

	int contador;

	void Update () {

		// Example: nextChallenge DOS (40) with contadorChallenge 25 gives 15. A result of exactly
		// 0 still takes the first branch.
		contador = (int) ProgController.nextChallenge - globales.contadorChallenge;
		if (contador >= 0) {
			gameObject.GetComponent<UnityEngine.UI.Text>().text = LanguageManager.Instance.GetTextValue("next") + " " + (  (int) ProgController.nextChallenge -globales.contadorChallenge) ;

		}else{
			gameObject.GetComponent<UnityEngine.UI.Text>().text = LanguageManager.Instance.GetTextValue("reached");

		}
	}
}
