using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the distance covered against the next goal, e.g. "120 / 300". The goal is truncated to a
/// whole number.
/// </summary>
public class DisplayLevel : MonoBehaviour
{

	// Declaración variable almacena Texto donde mostrar progreso de jugador
	private Text levelText;

	// Use this for initialization
	void Start ()
	{
		// Recuperación Texto donde mostrar progreso de Jugador
		levelText = GetComponent<Text>();
	}
	
	// Update is called once per frame
	void Update () {

		// Actualización de la visualización de la distancia recorrida frente a la siguiente meta
		levelText.text = globales.lastTotalLifeMeters.ToString() + " / " + (int)ProgController.nextProgression;
	}
}
