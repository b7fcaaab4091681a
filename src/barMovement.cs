/*
 * Keeps a bar a set distance ahead of the Player on z. The gap widens while the player falls
 * faster than 300 and shrinks otherwise. With no player, the bar moves forward at speedBar.
 */
using UnityEngine;

public class barMovement : MonoBehaviour {

	public float speedBar;
	public Vector3 barPos;
	public float offsetBar;
	[Range(0.1f, 0.8f)]
	public float gomasFactor;
	// Use this for initialization
	void Start () {
		
		transform.position = barPos;
		// This replaces any inspector value, so every run starts with a 400-unit gap.
		offsetBar = 400;
		
	}
	
	// Update is called once per frame
	void Update () {
		
		GameObject player = GameObject.FindGameObjectWithTag ("Player");
		
		if (player) {
			
			transform.position = new Vector3 (0, 0, player.transform.position.z + offsetBar);
			if (player.GetComponent<PlayerMove> ().fallSpeed > 300) {
				offsetBar += gomasFactor * Time.deltaTime;
				
			} else {
				offsetBar -= gomasFactor * Time.deltaTime;
			}
			
		}else{
			
			transform.Translate (new Vector3 (0, 0, speedBar * Time.deltaTime));
			
		}
		
		// Applies with or without a player, adding 1.8 per second to the gap on top of
		// gomasFactor.
		if(globales.passStage){
			offsetBar += 1.8f * Time.deltaTime;
		}
		
	}
}
