// The example host: does the engine's part for the game's scene. Build makes the objects that the
// scripts' inspector fields and look-ups expect, with blank placeholder art (silent clips, empty
// sprites); Do turns a typed line into what the engine would deliver, runs the frames and
// describes the screen after them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
	/// <summary>
	/// Set by Build; Describe reads its HUD, so Build must run first.
	/// </summary>
	public static gameControl control;

	/// <summary>The globales fields that a trial sets by hand: nothing in the game changes them.</summary>
	static string[] settable = { "controlsMode", "challengeIndex", "contadorChallenge", "sfxSwitch", "musicSwitch" };

	/// <summary>
	/// 4410 samples at 44100 Hz make a 0.1 s clip, which is how long a source reports isPlaying
	/// after Play; with no reader, playing it logs no sample summary.
	/// </summary>
	static AudioClip Clip(string name) { return AudioClip.Create(name, 4410, 1, 44100, false); }

	static GameObject Make(string name, Transform parent, string tag, params Type[] components)
	{
		var made = new GameObject(name, components) { tag = tag };
		if (parent != null)
			made.transform.SetParent(parent);
		return made;
	}

	static GameObject Ui(string name, Transform parent, params Type[] components)
	{
		return Make(name, parent, "Untagged", components.Append(typeof(RectTransform)).ToArray());
	}

	/// <summary>
	/// The Text sits on the same object as T, so a script of type T finds its label with
	/// GetComponent&lt;Text&gt;.
	/// </summary>
	static T Label<T>(string name, Transform parent) where T : Component
	{
		return Ui(name, parent, typeof(Text), typeof(T)).GetComponent<T>();
	}

	public static void Build()
	{
		// Engine.Prefab takes each template out of the scene's roots, so the template itself never
		// wakes or updates; only the copies the game makes run.
		GameObject dust = Engine.Prefab(Make("JumpDust", null, "Untagged", typeof(AudioSource), typeof(KillJumpParticle)));
		dust.GetComponent<AudioSource>().clip = Clip("dust");
		// Engine.Wake plays an awakened source that has a clip and playOnAwake, so this keeps the
		// dust silent when a copy appears.
		dust.GetComponent<AudioSource>().playOnAwake = false;

		// Jump, Describe, cameraRails and cubesController find the player by this tag.
		GameObject player = Engine.Prefab(Make("Player", null, "Player", typeof(AudioSource), typeof(Rigidbody), typeof(TrailRenderer), typeof(ParticleSystem), typeof(SlideSounds), typeof(PlayerMove)));
		PlayerMove move = player.GetComponent<PlayerMove>();
		// Entry n gets speed 4 + n and inertia 0.5 + 0.1n, so entry 3 holds 7 and 0.8.
		for (int level = 0; level < 10; level++)
		{
			move.hSpeedCatalog.Add(4f + level);
			move.intertiaPerStage.Add(0.5f + 0.1f * level);
		}
		move.fallSpeed = -20f;
		move.maxFallSpeed = -300f;
		move.deccelerationTurn = 1f;
		move.gr = new Vector3(0f, -30f, 0f);
		move.jumpDust = dust;
		player.GetComponent<SlideSounds>().myClip = Clip("slide");
		player.GetComponent<SlideSounds>().pog = Clip("pog");

		GameObject obstacles = Engine.Prefab(Make("Obstacles", null, "Untagged", typeof(cubesController)));
		// The obstacle carries only its Rock tag, by which destroyAreaPropsForContinue and
		// Describe find obstacles.
		obstacles.GetComponent<cubesController>().obstacle = Engine.Prefab(Make("Rock", null, "Rock"));
		GameObject bar = Engine.Prefab(Make("Bar", null, "Untagged", typeof(barMovement)));
		bar.GetComponent<barMovement>().speedBar = 40f;
		bar.GetComponent<barMovement>().gomasFactor = 0.5f;
		GameObject music = Engine.Prefab(Make("Music", null, "Music", typeof(AudioSource)));
		music.GetComponent<AudioSource>().clip = Clip("music");
		GameObject hole = Engine.Prefab(Make("Hole", null, "Untagged", typeof(Renderer), typeof(GrowSphere)));
		hole.GetComponent<GrowSphere>().maxGrow = 300f;
		hole.GetComponent<GrowSphere>().growRatio = 10f;
		GameObject ball = Engine.Prefab(Make("Ball", null, "Untagged"));

		// cameraRails keeps this z as its offset from the player: a player at z -100 puts the
		// camera at -40.
		GameObject camera = Make("Main Camera", null, "MainCamera", typeof(Camera), typeof(cameraRails));
		camera.transform.position = new Vector3(0f, 100f, 60f);
		camera.GetComponent<Camera>().orthographicSize = 40f;
		camera.GetComponent<cameraRails>().initOrthoSize = 40f;
		GameObject terrain = Make("Terrain", null, "Surface");
		Make("Light", null, "light");
		GameObject deco = Make("MenuDeco", null, "Untagged", typeof(selectMeshRandom), typeof(Sinewave));
		deco.GetComponent<Sinewave>().ballPrefab = ball;
		// SetFiguras shows one of the decoration's children, so these three figures are its only
		// choices.
		foreach (string figure in new[] { "Cube", "Sphere", "Pyramid" })
			Make(figure, deco.transform, "Untagged", typeof(RotateItself));
		Make("SoundGen", null, "Untagged", typeof(AudioSource), typeof(SoundGen));

		// HUD: one screen per state that has one; CONTINUE shares the game-over screen.
		GameObject hud = Ui("HUD", null, typeof(Botones));
		Botones buttons = hud.GetComponent<Botones>();
		var screens = new Dictionary<gameControl.State, GameObject>();
		foreach (gameControl.State state in new[] { gameControl.State.MENU, gameControl.State.INGAME, gameControl.State.GAMEOVER, gameControl.State.PAUSE, gameControl.State.SETTINGS, gameControl.State.TUTORIAL, gameControl.State.RESET })
			screens[state] = Ui(state.ToString(), hud.transform);
		screens[gameControl.State.CONTINUE] = screens[gameControl.State.GAMEOVER];
		// One entry per State value in value order, null where a state has no screen (updateHUD
		// and Describe skip those); the shared game-over screen appears twice, which Describe's
		// Distinct collapses.
		buttons.screens = Enum.GetValues<gameControl.State>().Select(s => screens.GetValueOrDefault(s)).ToList();

		Transform menu = screens[gameControl.State.MENU].transform;
		Label<LastRecord>("LastRecord", menu);
		GameObject medals = Ui("Medals", menu, typeof(HudPics));
		// Sprites named medal 1 to medal 10 let Describe's image list show which medal is which.
		for (int i = 1; i <= 10; i++)
			Ui("Medal " + i, medals.transform, typeof(Image), typeof(EasyTween)).GetComponent<Image>().sprite = new Sprite { name = "medal " + i };
		GameObject nextMedal = Ui("NextMedal", menu, typeof(NextMedalDisplay));
		for (int i = 0; i <= 10; i++)
			Ui("Next medal " + i, nextMedal.transform, typeof(Image));
		SineWaveHud wave = Ui("SineWaveHud", menu, typeof(SineWaveHud)).GetComponent<SineWaveHud>();
		wave.population = 36;
		wave.ballPrefab = ball;
		// Parented to the HUD, not a state's screen, so updateHUD never hides it.
		PriceImage price = Ui("PriceImage", hud.transform, typeof(Image), typeof(PriceImage)).GetComponent<PriceImage>();
		for (int i = 1; i <= 10; i++)
			price.spriteList.Add(new Sprite { name = "price " + i });

		Transform inGame = screens[gameControl.State.INGAME].transform;
		Label<DisplayLevel>("DisplayLevel", inGame);
		Label<RemainingDistanceText>("RemainingDistance", inGame);
		StageName stageName = Label<StageName>("StageName", inGame);
		for (int i = 0; i < 40; i++)
			stageName.stageNames.Add("Stage" + i);
		buttons.arrowButtons = Ui("ArrowButtons", inGame);
		foreach (string arrow in new[] { "Left", "Right", "Down" })
			Ui(arrow, buttons.arrowButtons.transform, typeof(Image));
		// Botones.SetArrowButtons shows the arrows only when controlsMode is 1.
		buttons.arrowButtons.SetActive(false);

		Transform over = screens[gameControl.State.GAMEOVER].transform;
		Label<Colorinchos>("GameOverText", over).GetComponent<Text>().text = "GAME OVER";
		buttons.continueButton = Ui("ContinueButton", over, typeof(Image));
		GameObject metrics = Label<totalMetersText>("Metrics", over).gameObject;
		metrics.SetActive(false);

		GameObject root = Make("gameControl", null, "Untagged", typeof(AudioSource), typeof(SoundManager), typeof(globales), typeof(playersController), typeof(gameControl));
		// library is private, so it is read by reflection; each of its public fields then gets a
		// clip named after the field.
		object library = typeof(SoundManager).GetField("library", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(root.GetComponent<SoundManager>());
		foreach (FieldInfo clip in library.GetType().GetFields())
			clip.SetValue(library, Clip(clip.Name));
		control = root.GetComponent<gameControl>();
		control.offsetToBarReappear = 600f;
		control.player = player;
		control.cubesControllerObj = obstacles;
		control.bar = bar;
		control.terrain = terrain;
		control.music = music;
		control.figuraMenuDeco = deco;
		control.HUD = hud;
		control.stageNameObj = stageName.gameObject;
		control.metricsTotalMeters = metrics;
		control.medals = medals;
		control.holePrefab = hole;
	}

	/// <summary>
	/// wait N (frames), tilt X, touch X (a held touch at screen x; bare touch lifts it), key K (held
	/// for one frame), jump V (an upward push, as a ramp would give), set FIELD VALUE (a settable
	/// globales field, challengeIndex[N] for a flag), or the name of a public method of a script in
	/// the scene, as a button's click. One frame follows, or N for wait.
	/// </summary>
	public static string Do(string line)
	{
		// A blank line leaves words empty, so words[0] throws and the reply is an error plus the
		// description.
		string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		int frames = 1;
		try
		{
			switch (words[0])
			{
				case "wait":
					// wait 0, or a negative count, runs no frame and only describes.
					frames = int.Parse(words[1]);
					break;
				case "tilt":
					Input.acceleration = new Vector3(Number(words[1]), 0f, 0f);
					break;
				case "touch":
					// The touch stays until the next touch command; its y is fixed at mid-screen,
					// so only x varies.
					Input.touches = words.Length > 1 ? new[] { new Touch { position = new Vector2(Number(words[1]), Screen.height / 2f) } } : new Touch[0];
					break;
				case "key":
					// The frame loop clears keysHeld after every frame, so the key is held for one
					// frame only.
					Input.keysHeld.Add(Enum.Parse<KeyCode>(words[1]));
					break;
				case "jump":
					// Replaces, rather than adds to, the vertical velocity of every Player-tagged
					// object; the physics step then applies gravity to it.
					foreach (GameObject player in GameObject.FindGameObjectsWithTag("Player"))
						player.GetComponent<Rigidbody>().velocity.y = Number(words[1]);
					break;
				case "set":
					Set(words[1], words[2]);
					break;
				default:
					Click(words[0]);
					break;
			}
			for (int i = 0; i < frames; i++)
			{
				Engine.Frame();
				Input.keysHeld.Clear();
			}
		}
		catch (Exception e)
		{
			// Parse errors and exceptions from scripts during a frame both land here; frames
			// already run stay run and the rest are skipped.
			return "error: " + e.GetType().Name + ": " + e.Message + "\n" + Describe();
		}
		return Describe();
	}

	/// <summary>
	/// InvariantCulture makes 0.5 parse the same on any locale.
	/// </summary>
	static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

	static void Set(string name, string value)
	{
		// challengeIndex[3] gives group 1 challengeIndex and group 2 3; a non-matching name leaves
		// group 1 empty, which the check rejects.
		Match field = Regex.Match(name, @"^(\w+)(?:\[(\d+)\])?$");
		if (!settable.Contains(field.Groups[1].Value))
			throw new ArgumentException("settable: " + string.Join(", ", settable));
		FieldInfo f = typeof(globales).GetField(field.Groups[1].Value);
		// Only challengeIndex is a bool array, so indexing another name fails the cast and comes
		// back as an error; set challengeIndex[3] true sets flag 3.
		if (field.Groups[2].Success)
			((bool[])f.GetValue(null))[int.Parse(field.Groups[2].Value)] = bool.Parse(value);
		else
			f.SetValue(null, Convert.ChangeType(value, f.FieldType, CultureInfo.InvariantCulture));
	}

	static void Click(string name)
	{
		// Active objects only, depth first, first match wins; a script on a hidden screen cannot
		// be clicked.
		foreach (GameObject shown in Engine.SceneObjects())
			foreach (MonoBehaviour script in shown.GetComponents<MonoBehaviour>())
			{
				MethodInfo method = script.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public, Type.EmptyTypes);
				// Property accessors are special names, and methods declared by MonoBehaviour or
				// its base classes fail the subclass test, so only the game scripts' parameterless
				// public methods count.
				if (method != null && !method.IsSpecialName && method.DeclaringType.IsSubclassOf(typeof(MonoBehaviour)))
				{
					method.Invoke(script, null);
					return;
				}
			}
		throw new ArgumentException("no script in the scene has a public method " + name);
	}

	/// <summary>The state, the screen shown, every active text, and where the moving parts are.</summary>
	public static string Describe()
	{
		List<GameObject> scene = Engine.SceneObjects();
		var shown = control.HUD.GetComponent<Botones>().screens.Where(s => s && s.activeInHierarchy).Select(s => s.name).Distinct();
		var text = new StringBuilder("state " + gameControl.currentState + ", screen " + string.Join(" ", shown) + "\n");
		foreach (Text label in scene.Select(g => g.GetComponent<Text>()).Where(t => t != null))
			text.Append("  " + label.gameObject.name + ": " + label.text.Replace("\n", " | ") + (label.color.ToString() != Color.white.ToString() ? " " + label.color : "") + "\n");
		text.Append("  images: " + string.Join(", ", scene.Where(g => g.GetComponent<Image>() != null).Select(g => g.name + (g.GetComponent<Image>().sprite ? " " + g.GetComponent<Image>().sprite.name : ""))) + "\n");
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		// Engine.Clone names each copy after its template plus (Clone), so the bars and holes the
		// game makes are found by name.
		GameObject bar = scene.FirstOrDefault(g => g.name == "Bar(Clone)");
		GameObject hole = scene.FirstOrDefault(g => g.name == "Hole(Clone)");
		// distance is meterScore, which cameraRails updates each frame.
		text.Append("  player " + (player ? player.transform.position + " scale " + player.transform.localScale : "none")
			+ ", speed " + globales.speedHUD.ToString("0.0") + ", distance " + globales.meterScore
			+ ", obstacles " + GameObject.FindGameObjectsWithTag("Rock").Length
			+ ", bar z " + (bar ? bar.transform.position.z.ToString("0") : "none")
			+ ", camera z " + Camera.main.transform.position.z.ToString("0")
			+ ", hole " + (hole ? hole.transform.position + " width " + hole.transform.localScale.x.ToString("0") : "none")
			+ ", timeScale " + Time.timeScale);
		return text.ToString();
	}
}
