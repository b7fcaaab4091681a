using UnityEngine;

/// <summary>
/// Deploys rows of obstacles ahead of the player, from this controller's z on, as the player
/// advances along negative z.
/// </summary>
public class cubesController : MonoBehaviour
{
	public static bool itemsDeployed;

	// Obstaculo, con tag Rock
	public GameObject obstacle;
	const float rowDistance = 60f;
	const int perRow = 3;
	const float halfWidth = 40f;
	const float deployAhead = 600f;

	// Radio despejado alrededor del punto de continuar
	const float clearRadius = 80f;

	float nextRowZ;

	void Awake ()
	{
		itemsDeployed = false;
		nextRowZ = transform.position.z;
	}

	void Update ()
	{
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		if (!player)
		{
			return;
		}
		while (nextRowZ > player.transform.position.z - deployAhead)
		{
			for (int i = 0; i < perRow; i++)
			{
				Vector3 coord = new Vector3(Random.Range(-halfWidth, halfWidth), 0f, nextRowZ);
				Instantiate(obstacle, coord, Quaternion.identity);
			}
			nextRowZ -= rowDistance;
			itemsDeployed = true;
		}
	}

	public void destroyAreaPropsForContinue()
	{
		foreach (GameObject rock in GameObject.FindGameObjectsWithTag("Rock"))
		{
			if (Mathf.Abs(rock.transform.position.z - globales.coordContinue.z) < clearRadius)
			{
				Destroy(rock);
			}
		}
	}
}
