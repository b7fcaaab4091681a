/*
 * Builds a streamed mono clip of samplerate*2 samples, which is two seconds at that rate.
 * OnAudioRead fills it with uniform noise between offset minus 1 and offset plus 1. The clip plays
 * at low volume while A or S is held.
 */
using UnityEngine;
using System;

public class SoundGen : MonoBehaviour {
	public int position = 0;
	AudioClip myClip;
	
	public float offset = 0;
	public int samplerate = 44100;
	public float frequency = 440;
	System.Random RandomNumber = new System.Random() ;
	// Use this for initialization
	void Start () {
		myClip = AudioClip.Create("MySinusoid",samplerate*2,1,samplerate,true,OnAudioRead,OnAudioSetPosition);
	}
	

	void Update()
	{
		// GetKey is true on every frame the key is held, so Play restarts the clip on each of
		// those frames.
		if(Input.GetKey(KeyCode.A))
		{
			AudioSource aud = GetComponent<AudioSource>();
			aud.clip = myClip;
			aud.Play();
			aud.volume = 0.1f;
		}
		if(Input.GetKey(KeyCode.S))
		{
			AudioSource aud = GetComponent<AudioSource>();
			aud.clip = myClip;
			aud.Play();
			aud.volume = 0.1f;
		}
	}

	void OnAudioRead(float[] data)
	{		
		int count = 0;
		while (count < data.Length)
		{

			data[count] = (offset+-1)+(float)RandomNumber.NextDouble()*2 ;

			frequency *= 10;
			
			count++;

		}

	}
	
	void OnAudioSetPosition(int newPosition)
	{
		position = newPosition;
	}
	
}
