using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SmartLocalization;

public class StageName : MonoBehaviour {
	
	public float letterPause = 1f;
	LanguageManager localizator;
	string message;
	
	public List<string> stageNames =  new List<string>();
	
	public void Awake(){
		
		// This local variable hides the field, so the field stays null. The fallback in TypeText
		// then throws if message is ever null.
		LanguageManager localizator = LanguageManager.Instance;
		
		message = localizator.GetTextValue("entering").ToString();
		
	}
	
	public void setStageName(){
		
		print ("Llego aqui");
		StartCoroutine (TypeText ());
		
	}
	IEnumerator TypeText () {
		
		gameObject.GetComponent<UnityEngine.UI.Text>().text = "";

		print (" MESS " + message + "");
		
		if (message == null) {
			message = localizator.GetTextValue("entering");
		}
		
		print (" MESS " + message + "");
		
		// Waiting zero seconds yields for one frame, so one letter appears per frame, each with a
		// typewriter click.
		foreach (char letter in message.ToCharArray()) {
		
			gameObject.GetComponent<UnityEngine.UI.Text>().text += letter;
			SoundManager.playTypeWriter ();
			yield return new WaitForSeconds (0);
		}

		yield return new WaitForSeconds (1);
		
		// stageNames needs an entry for each index that ProgController can store, up to 39, or
		// this line throws.
		// A local of its own, so message keeps the entering text for the next run.
		string stage = stageNames[globales.currentChallengeIndex] + " " + globales.currentChallengeIndex;
		
		gameObject.GetComponent<UnityEngine.UI.Text>().text = "";
		
		foreach (char letter in stage.ToCharArray()) {
			
			gameObject.GetComponent<UnityEngine.UI.Text>().text += letter;
			SoundManager.playTypeWriter ();
			yield return new WaitForSeconds (0);
		}
	}
	
}
