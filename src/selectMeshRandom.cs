using UnityEngine;

/// <summary>
/// The menu decoration: shows one of its child figures at random.
/// </summary>
public class selectMeshRandom : MonoBehaviour
{
	public void SetFiguras()
	{
		int figura = Random.Range(0, transform.childCount);
		for (int i = 0; i < transform.childCount; i++)
		{
			transform.GetChild(i).gameObject.SetActive(i == figura);
		}
	}
}
