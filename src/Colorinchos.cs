using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using SmartLocalization;


/// <summary>
/// Flashes this text in random colours while the game is over.
/// </summary>
public class Colorinchos : MonoBehaviour {

	Text myText;
	/// <summary>
	/// Keeps the colouring loop from starting twice. It is cleared once play resumes, or when the
	/// text is hidden with its screen (Update does not run then), so the next game over starts it
	/// again.
	/// </summary>
	bool triggeredCoroutine;

	void OnDisable () {
		triggeredCoroutine = false;
	}


	// Use this for initialization
	void Start () {

		myText = GetComponent<Text>();

		triggeredCoroutine = false;


	}


	IEnumerator coloring()
	{
		// The loop checks the state on every pass, so it ends by itself once the state leaves
		// GAMEOVER.
		while (gameControl.currentState == gameControl.State.GAMEOVER) 
		{


			yield return new WaitForSeconds(0.5f * Time.deltaTime);
			myText.color = globales.getRandomColor();
		}
	}

	// Update is called once per frame
	void Update () {


		if (!triggeredCoroutine && gameControl.currentState == gameControl.State.GAMEOVER) 
		{

			StartCoroutine("coloring");
			triggeredCoroutine = true;
		}

		if (triggeredCoroutine && gameControl.currentState == gameControl.State.INGAME) 
		{

			triggeredCoroutine = false;
		}



	}
}
