using UnityEngine;

/// <summary>
/// Shared static state of the game. Awake reads back what setData saved.
/// </summary>
public class globales : MonoBehaviour
{
	// DISTANCIAS
	public static int meterScore;
	public static int maxDistance;
	public static int totalLifeMeters;
	public static int lastTotalLifeMeters;
	public static int lastGamePoints;
	public static int numberOfGames;
	public static float speedHUD;

	// PROGRESO
	public static int level;
	public static int currentChallengeIndex;
	public static int contadorChallenge;
	public static bool[] challengeIndex = new bool[40] { true, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false };

	// AJUSTES: 0 tilt, 1 botones, 2 touch; los switches a true silencian
	public static int controlsMode;
	public static bool sfxSwitch;
	public static bool musicSwitch;

	// ESTADO DE LA PARTIDA
	public static bool dead;
	public static bool isContinue;
	public static bool isReseted;
	public static bool passStage;
	public static bool showNewRecord;
	public static bool playerFelt;
	public static Vector3 coordContinue;

	/// <summary>
	/// Set only by a purchase.
	/// </summary>
	public static bool goldenVersion;

	void Awake ()
	{
		maxDistance = PlayerPrefs.GetInt("maxDistance");
		totalLifeMeters = PlayerPrefs.GetInt("totalLifeMeters");
		numberOfGames = PlayerPrefs.GetInt("numberOfGames");
	}

	public static Color getRandomColor()
	{
		return new Color(Random.Range(0f, 1f), Random.Range(0f, 1f), Random.Range(0f, 1f), 1f);
	}

	/// <summary>
	/// Saves what a run changes: the best distance, the lifetime total and the number of games.
	/// </summary>
	public static void setData()
	{
		PlayerPrefs.SetInt("maxDistance", maxDistance);
		PlayerPrefs.SetInt("totalLifeMeters", totalLifeMeters);
		PlayerPrefs.SetInt("numberOfGames", numberOfGames);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Mutes the effects by sfxSwitch and the music (tagged Music) by musicSwitch.
	/// </summary>
	public void soundCheck()
	{
		SoundManager.soundPlayer.mute = sfxSwitch;
		foreach (GameObject music in GameObject.FindGameObjectsWithTag("Music"))
		{
			music.GetComponent<AudioSource>().mute = musicSwitch;
		}
	}

	/// <summary>
	/// A new random background colour for the scene.
	/// </summary>
	public void setColor()
	{
		Camera.main.backgroundColor = getRandomColor();
	}
}
