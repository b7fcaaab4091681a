/*
 * Exposes one AudioSource and a set of clips through static members, so any script can play game
 * sounds without holding a reference. Awake copies the inspector-filled library into the static
 * clip fields and takes the AudioSource on the same object. Every play method needs Awake to have
 * run first. All of them share the one source, so a pitch set by one call stays for the next
 * caller that sets none, such as playStartClip.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

	static int n;
	[System.Serializable]
	private class soundLibrary {
		
		public AudioClip startSnd;
		public AudioClip checkOutSnd;
		public AudioClip crashSnd;
		public AudioClip smallCrashSnd;
		public AudioClip menuButtonSnd;
		public AudioClip fallSnd;
		public AudioClip slidingSnd;
		public AudioClip nendGameSnd;
		public AudioClip nendGameSnd1;
		public AudioClip nendGameSnd2;
		public AudioClip coini;
		public AudioClip gem;
		public AudioClip typewriter;
		
	} 
	
	[SerializeField]
	private soundLibrary library;
	
	
	
	public static AudioClip  startSnd;
	public static AudioClip  checkOutSnd;
	public static AudioClip  crashSnd;
	public static AudioClip  smallCrashSnd;
	public static AudioClip  slidingSnd;
	public static AudioClip   menuButtonSnd;
	public static AudioClip fallSnd;
	public static AudioClip endGameSnd;
	public static AudioClip endGameSnd1;
	public static AudioClip endGameSnd2;
	public static AudioClip coini;
	public static AudioClip gemSnd;
	public static AudioClip typewriterSnd;
	public static AudioSource soundPlayer;
	public static float pan;
	
	bool isSliding;
	
	/// <summary>
	/// Each Awake reassigns the statics, so the SoundManager that woke most recently supplies the
	/// clips and the source.
	/// </summary>
	void Awake()
	{
		startSnd = library.startSnd;
		checkOutSnd =  library.checkOutSnd;
		crashSnd = library.crashSnd;
		smallCrashSnd = library.smallCrashSnd;
		slidingSnd = library.slidingSnd;
		menuButtonSnd = library.menuButtonSnd;
		fallSnd = library.fallSnd;
		endGameSnd = library.nendGameSnd;
		endGameSnd1 =  library.nendGameSnd1;
		endGameSnd2 = library.nendGameSnd2;
		coini = library.coini;
		gemSnd = library.gem;
		typewriterSnd = library.typewriter;
		
		soundPlayer = GetComponent<AudioSource>();


	}

	public static void StopAllSounds()
	{ 
		soundPlayer.Stop();
		
	}
	
	public static void playStartClip() 
	{
		// PlayOneShot does not assign the source's clip, so this test compares against whatever
		// clip is set on the AudioSource itself, and one-shots can overlap.
		if(soundPlayer.clip != startSnd){
			soundPlayer.PlayOneShot(startSnd);
		}
	}
	
	public static void playCheckOutClip() 
	{
		if(soundPlayer.clip != checkOutSnd){
			soundPlayer.PlayOneShot(checkOutSnd);
		}
	}

	public static void playCoini( ) 
	{
			// Integer arithmetic: a next threshold of UNO (200) with lastTotalLifeMeters 150 gives
			// 50 times 200, a pitch of 10000. In the last stage, the next value is CERO, which
			// makes the factor negative.
			soundPlayer.pitch = ((int)ProgController.nextProgression -globales.lastTotalLifeMeters) * 200;
		
		if(soundPlayer.clip != coini){
			
			soundPlayer.PlayOneShot(coini);
		}
	}
	
	public static void playGem() 
	{
		
		soundPlayer.pitch = Random.Range(0.9f, 1.1f);
		
		if(soundPlayer.clip != gemSnd){
			
			soundPlayer.PlayOneShot(gemSnd);
		}
	}

	public static void playTypeWriter() 
	{

		if(soundPlayer.clip != typewriterSnd){
			soundPlayer.pitch = Random.Range(0.9f, 1.1f);
			soundPlayer.PlayOneShot(typewriterSnd);
		}
	}
	
	public static void playSmallCrashClip() 
	{
		
		if(soundPlayer.clip != smallCrashSnd){
			soundPlayer.pitch = Random.Range(0.9f, 1.1f);
			
			soundPlayer.PlayOneShot(smallCrashSnd);
		}
		
	}
	
	public static void playCrashClip() 
	{
		
		soundPlayer.pitch = Random.Range(0.9f, 1.1f);
		if(soundPlayer.clip != crashSnd){
			
			soundPlayer.PlayOneShot(crashSnd);
		}
		
	}
	
	public static void playButtontClip() 
	{
		
		// Unity's object test skips playback, without throwing, when no source was found or it was
		// destroyed.
		if (soundPlayer){
			soundPlayer.pitch = Random.Range(0.9f, 1.1f);
			soundPlayer.PlayOneShot(menuButtonSnd);
		}
		
	}
	
	public static void playFallingClip() 
	{
		if(soundPlayer.clip != fallSnd){
			soundPlayer.PlayOneShot(fallSnd);
		}
	}

	public static void playEndGameClip() 
	{
		
		// The integer Random.Range excludes 3, so s is 0, 1 or 2 and the default case is never
		// reached.
		int s = Random.Range (0, 3);
		
		soundPlayer.pitch = Random.Range(0.9f, 1.1f);
		
		switch (s) {
			
		case 0:
			soundPlayer.PlayOneShot(endGameSnd);
			break;
			
		case 1:
			soundPlayer.PlayOneShot(endGameSnd1);
			break;
			
		case 2:
			soundPlayer.PlayOneShot(endGameSnd2);
			break;
			
		default:
			break;
			
		}
		
	}
	
}
