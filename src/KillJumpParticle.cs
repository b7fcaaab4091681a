/*
 * Plays its sound at half pitch, muted per globales.sfxSwitch, then destroys its object after 14
 * yields of about one frame each.
 */
using UnityEngine;
using System.Collections;

public class KillJumpParticle : MonoBehaviour
{
	AudioSource audio;

	int framesToLive = 14;

	IEnumerator Start ()
	{
		audio = GetComponent<AudioSource> ();
		audio.mute = globales.sfxSwitch;
		audio.pitch = 0.5f;
		audio.Play ();

		while ( framesToLive > 0 )
		{
			framesToLive--;
			yield return new WaitForSeconds (0.0f);
		}
		Destroy(gameObject);
	}
}
