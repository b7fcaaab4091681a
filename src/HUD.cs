using UnityEngine;

/// <summary>
/// Only Update is declared, and it is empty.
/// </summary>
public class HUD : MonoBehaviour
{
	// Update is called once per frame
	void Update () {
	
	}
}
