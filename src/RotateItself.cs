using UnityEngine;

public class RotateItself : MonoBehaviour {

	int degreesPerSecond;


	// Use this for initialization
	void Start () {

		// Each object draws its own speed once, an int from 1 to 99 degrees per second, since
		// Random.Range on ints excludes the upper bound.
		degreesPerSecond = Random.Range (1, 100);

	}
	
	// Update is called once per frame
	void Update () {
		// Scaling by deltaTime keeps the spin speed the same at any frame rate.
		transform.Rotate(Vector3.up * degreesPerSecond * Time.deltaTime);

	}
}
