/*
 * Spawns population copies of ballPrefab as children. Every frame, it lays them out left to right
 * from half a screen width left of this object, with heights on a sine wave.
 */
using UnityEngine;
using System.Collections.Generic;

public class  SineWaveHud: MonoBehaviour {
	[Range(0f, 3f)]
	public float t = 0;
	public int diameter;
	[Range(-30f, 3f)]
	public int offsetX = 0;
	public int population;
	[Range(0f, 30f)]
	public float dt = 0.08f;
	[Range(0f, 30f)]
	public float amplitude = 1;
	[Range(0f, 30f)]
	public float frequency = .3f;
	public GameObject ballPrefab;
	List<GameObject> balls = new List<GameObject>();

	void Awake()
	{
		// The integer overload of Random.Range excludes its maximum, so frequency is always 22,
		// whatever the inspector held.
		frequency = Random.Range (22, 23);
		// Division binds first: a width of 1080 and a population of 54 give 21 per ball. A
		// population of 0 throws DivideByZeroException.
		diameter = Screen.width / population + 1;
		for (int i = 0; i < population; i++)
		{
			GameObject go = Instantiate(ballPrefab);
			go.transform.SetParent(transform);
			balls.Add(go);
		}
	}


	void Update()
	{
		for (int i = 0; i < balls.Count; i++)
		{
			Vector3 curPos = balls[i].transform.position;
			Vector3 offset = new Vector3 (Screen.width/2,0,0);
			Vector3 pos = new Vector3(i*diameter, amplitude * Mathf.Sin(frequency * (t+i)), curPos.z);
			balls[i].transform.position = pos + this.transform.position-offset;
			balls[i].transform.localScale = Vector3.one;
			// t advances once per ball, so each frame shifts the wave's phase by dt times the ball
			// count.
			t += dt;
		}
	}

}
