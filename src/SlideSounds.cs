/*
 * Plays one of two clips at a random pitch from the AudioSource on this object, at most once until
 * Played is set back to false from outside.
 */
using UnityEngine;

public class SlideSounds : MonoBehaviour {
	
	AudioSource soundPlayer;
	private bool played;
	
	public AudioClip myClip;
	public AudioClip pog;

	public bool Played
	{
		get { return played;}
		set { played = value;}
	}

	void Start(){
		soundPlayer = GetComponent<AudioSource>();
		played = false;
	}

	
	public void PlaySlideSound(){

		soundPlayer.clip = myClip;
		
		// Both play methods share the played flag, so after a slide sound the pog sound is blocked
		// too.
		if (!soundPlayer.isPlaying && !played)
		{		

			soundPlayer.pitch = Random.Range(0.1f, 1f);
			soundPlayer.Play ();
			played = true;
		}
	}

	public void PlayPogSound(){
		
		soundPlayer.clip = pog;
		
		if (!soundPlayer.isPlaying && !played)
		{		
			
			soundPlayer.pitch = Random.Range(0.1f, 1f);
			soundPlayer.Play ();
			played = true;
		}
	}
}
