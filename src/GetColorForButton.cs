using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Start and Update are both empty, so this component does no per-frame work.
/// </summary>
public class GetColorForButton : MonoBehaviour
{
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
