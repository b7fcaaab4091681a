/*
 * Spawns 26 unparented copies of ballPrefab. Each frame, it places them one unit apart along x, 30
 * units right of this object, at heights on a scrolling sine wave.
 */
using UnityEngine;
using System.Collections.Generic;

public class Sinewave : MonoBehaviour {
	private float t = 0;
	private int diameter;
	private float dt = 0.1f;
	private float amplitude = 1;
	public float frequency = .3f;
	public GameObject ballPrefab;
	
	List<GameObject> balls = new List<GameObject>();
	
	void Awake ()
	{
		diameter = 4;
		for (int i = 0; i < 26; i++)
		{
			GameObject go = Instantiate(ballPrefab);
			balls.Add(go);
		}
	}
	
	
	void Update ()
	{
		for (int i = 0; i < balls.Count; i++)
		{
			Vector3 curPos = balls[i].transform.position;
			Vector3 pos = new Vector3(i, amplitude * Mathf.Sin(frequency * (t+i)), curPos.z);
			Vector3 offset =  new Vector3(30,0,0);
			print (i);
			balls[i].transform.position = pos + offset + this.transform.position;
			// t grows once per ball, so the wave shifts by 26 times dt each frame.
			t += dt;
		}
	}
}
