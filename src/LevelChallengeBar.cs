/*
 * Only holds inspector fields for a scrollbar and integer values, with no behaviour.
 */
using UnityEngine;
using UnityEngine.UI;


public class LevelChallengeBar: MonoBehaviour
{
	
	public Scrollbar bar;
	
	[Range(0.0f,1000.0f)]
	public int slide;
	
	public int runner;
	public int top;
	
	private bool sameLevel = true;
	

	
	
}
