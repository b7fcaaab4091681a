using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The HUD's screens: screens holds one per gameControl.State (by its number), and only the
/// current state's is shown.
/// </summary>
public class Botones : MonoBehaviour
{
	public List<GameObject> screens = new List<GameObject>();

	// Boton de continuar en la pantalla de fin de partida
	public GameObject continueButton;

	// Flechas de la pantalla de juego
	public GameObject arrowButtons;

	public void updateHUD()
	{
		// A screen may serve several states, so all are hidden before the current one is shown.
		foreach (GameObject screen in screens)
		{
			if (screen)
			{
				screen.SetActive(false);
			}
		}
		GameObject current = screens[(int)gameControl.currentState];
		if (current)
		{
			current.SetActive(true);
		}
	}

	public void SetGameOver()
	{
		continueButton.SetActive(true);
	}

	public void SetEndScreen()
	{
		continueButton.SetActive(false);
	}

	public void SetArrowButtons()
	{
		arrowButtons.SetActive(globales.controlsMode == 1);
	}
}
