using UnityEngine;

/// <summary>
/// Follows the player along z at the camera's start offset. distanceCamera is how far it has come
/// since toGame, and is the run's distance.
/// </summary>
public class cameraRails : MonoBehaviour
{
	public static Vector3 initPos;
	public static Vector3 checkpointPos;

	public float initOrthoSize;
	public float distanceCamera;

	void Awake ()
	{
		initPos = transform.position;
	}

	void Update ()
	{
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		if (player)
		{
			Vector3 pos = transform.position;
			transform.position = new Vector3(pos.x, pos.y, player.transform.position.z + initPos.z);
			distanceCamera += pos.z - transform.position.z;
		}
		// toGame resets distanceCamera only, so the distance keeps counting across a continue.
		globales.meterScore = (int)distanceCamera;
	}
}
