/*
 * Runs the game's screen flow as a state machine around the static currentState, which public
 * methods switch before calling the HUD's updateHUD so the display follows the state. Update polls
 * every frame: it keeps a reference to a player, flags death in INGAME once no Player-tagged
 * object is left, and calls finishGame whenever globales.dead is set outside SETTINGS and LEVELUP.
 * finishGame leads to CONTINUE when a continue is still allowed, otherwise to GAMEOVER, where
 * scores go to Google Play Games leaderboards. Awake caches the HUD and activates Play Games, and
 * Start relies on both.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

using GooglePlayGames;

using SmartLocalization;

using Stores;

using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
/// <summary>
/// Full page manager.
/// </summary>
public class gameControl : MonoBehaviour
{
    /// <summary>
    /// Static so other scripts can read the state without a reference to this component; Start sets
    /// it back to MENU.
    /// </summary>
    [SerializeField]
    public static State currentState = State.MENU;

    /// <summary>
    /// Distance behind the player prefab's z at which the bar is placed, e.g. prefab at z 0 with
    /// offset 600 puts the bar at z -600.
    /// </summary>
    [Range(200f, 1600f)]
    public float offsetToBarReappear;
    /// <summary>
    /// Copied from currentState each Update, so the static state shows on this instance.
    /// </summary>
    public State statusTally;
    /// <summary>
    /// Saved by toTutorial, toSettings and toReset; BackButton returns to it.
    /// </summary>
    public State previousState;
    public enum State
    {
        MENU,
        INGAME,
        GAMEOVER,
        WORLDMENU,
        SELECTED,
        PAUSE,
        SETTINGS,
        CONTINUE,
        LEVELUP,
        TUTORIAL,
        RESET
    }
    /// <summary>
    /// Static mirror of currentPlayer, refreshed in Update and selectPlayer.
    /// </summary>
    public static GameObject currentPlayerStatic;
    public static float stageTime;
    public static bool slowMotion;
    public static bool slowDead;

    public bool changeStageFlag;

    public GameObject player;
    public GameObject cubesControllerObj;
    public GameObject bar;
    public GameObject terrain;
    public GameObject music;
    public GameObject figuraMenuDeco;

    public GameObject HUD;
    public GameObject stageNameObj;
    public GameObject metricsTotalMeters;
    public GameObject medals;
    public GameObject holePrefab;

    /// <summary>
    /// Runtime instances; their truth tests use Unity's object check, so a destroyed object counts
    /// as missing.
    /// </summary>
    private GameObject currentPlayer;
    private GameObject currentCubesController;
    private GameObject currentBar;
    private GameObject currentTerrain;
    private GameObject currentMusic;
    private GameObject currentlights;
    private GameObject currentHole;
    private GameObject playerTally;

    public playersController playercon;

    private selectMeshRandom meshRandomDeco;
    private Botones headUpDisplay;
    private GameCenterSingleton gameCenter;

    /// <summary>
    /// Runs before Start, which depends on headUpDisplay being cached here; the sign-in result is
    /// only logged.
    /// </summary>
    void Awake()
    {
        this.headUpDisplay = this.HUD.GetComponentInChildren<Botones>();
        this.playercon = this.gameObject.GetComponent<playersController>();
        meshRandomDeco = this.figuraMenuDeco.GetComponent<selectMeshRandom>();

        // Activate makes Play Games the Social.Active platform that callScoreTable casts to.
        GooglePlayGames.PlayGamesPlatform.DebugLogEnabled = true;
        GooglePlayGames.PlayGamesPlatform.Activate();

        Social.localUser.Authenticate( success => {
            if (success)
            {
                Debug.Log("Login Sucess");
            }
            else
            {
                Debug.Log("Login failed");
            }
        }
        );
    }

    /// <summary>
    /// Forces the MENU state, finds the terrain and lights by tag and starts the first music
    /// instance.
    /// </summary>
    void Start()
    {
        gameControl.currentState = State.MENU;
        this.headUpDisplay.updateHUD();
        slowDead = false;
        currentTerrain = GameObject.FindGameObjectWithTag("Surface");
        currentMusic = Instantiate(this.music);
        this.GetComponent<globales>().soundCheck();
        ProgController.CheckProgresionAndLevel();
        ProgController.WarmChallengeCheck();
        this.medals.GetComponent<HudPics>().showMedals();
        this.gameObject.GetComponent<globales>().setColor();

        currentlights = GameObject.FindGameObjectWithTag("light");
    }

    public void callScoreTable()
    {
        // The cast relies on Activate in Awake having set Play Games as the active platform.
        var platform = ((PlayGamesPlatform)Social.Active);
        platform.ShowLeaderboardUI("YOUR_TOTAL_LEADERBOARD_ID");
    }

    /// <summary>
    /// With no Player-tagged object left, sets the death flag, which the check later in the same
    /// Update acts on.
    /// </summary>
    void checkNoPlayers()
    {
        GameObject[] players = GameObject.FindGameObjectsWithTag("Player");
        if (players.Length < 1)
        {
            globales.dead = true;
        }
    }

    void Update()
    {
 
       if(currentPlayer)
        {
            // While the player is not jumping its scale is forced back to (2, 8, 2) every frame,
            // so any other scale lasts only during a jump.
            if (currentPlayer && !currentPlayer.GetComponent<PlayerMove>().isJumping)
            {
                currentPlayer.transform.localScale = new Vector3(2f, 8f, 2f);
            }

            currentPlayerStatic = currentPlayer;
        }
        else
        {
            // Picks the first Player-tagged object; when none exists the reference stays null and
            // the search repeats next frame.
            selectPlayer();
        }

        if (currentState == State.INGAME)
        {
            checkNoPlayers();
        }

        
        statusTally = currentState;

        // finishGame clears globales.dead, so each death is handled once; SETTINGS and LEVELUP
        // hold it until the state changes.
        if (globales.dead && currentState!=State.SETTINGS && currentState!=State.LEVELUP)
        {
            finishGame();
            currentCubesController.SetActive(false);
        }
    }

    /// <summary>
    /// Order: clear the death flag, remove players, spawn the hole, stop the cubes, then choose
    /// CONTINUE or GAMEOVER.
    /// </summary>
    public void finishGame()
    {
        globales.dead = false;
        clearPlayer();
        createHole();
        currentCubesController.SetActive(false);
        this.headUpDisplay.updateHUD();
        // The end clip plays only from INGAME, so a second call from CONTINUE through
        // endGameGoToScores is silent.
        if (currentState == State.INGAME)
        { 
            SoundManager.playEndGameClip();
        }

        // A continue is offered only once items are deployed and isContinue is still true;
        // ContinueGameAfterAd clears it and toGame restores it, so a run gets one continue.
        if (cubesController.itemsDeployed && globales.isContinue)
        {
            currentState = State.CONTINUE;
            this.headUpDisplay.SetGameOver();
            this.headUpDisplay.updateHUD();
        }
        else
        {
            currentState = State.GAMEOVER;
            this.headUpDisplay.SetEndScreen();
            this.headUpDisplay.updateHUD();
            setScores();    
            toGameOverRoomSetDataAndAds();
        }
    }

    /// <summary>
    /// Keeps at most one hole, set 500 units behind the continue point at height 40: coordContinue
    /// (10, y, 1200) gives (10, 40, 700).
    /// </summary>
    void createHole()
    {
        if (!currentHole)
        {
            Vector3 coord = new Vector3(globales.coordContinue.x, 40f, (globales.coordContinue.z - 500f));
            currentHole = Instantiate(holePrefab, coord, Quaternion.identity);
        }
    }

    /// <summary>
    /// The hole is not destroyed but moved to the continue point at height 0 and told to shrink, so
    /// createHole reuses it while the object exists.
    /// </summary>
    void deleteHole()
    {
        if (currentHole)
        {
            Vector3 coord = new Vector3(globales.coordContinue.x, 0f, globales.coordContinue.z);
            currentHole.transform.position = coord;
            currentHole.GetComponent<GrowSphere>().goShrink();
        }
    }

    void ShowMetrics()
    {
        this.headUpDisplay.updateHUD();
        this.metricsTotalMeters.SetActive(true);
        this.metricsTotalMeters.GetComponent<totalMetersText>().showMetricsEndGame();
    }

    /// <summary>
    /// Clearing isContinue first makes finishGame take the GAMEOVER branch.
    /// </summary>
    public void endGameGoToScores()
    {
        globales.isContinue = false;
        finishGame();
    }

    /// <summary>
    /// The best distance changes only when this run is strictly longer; the lifetime total always
    /// grows by meterScore.
    /// </summary>
    public void setScores()
    {
        if (globales.meterScore > globales.maxDistance)
        {
            globales.maxDistance = globales.meterScore;
            globales.showNewRecord = true;
            Social.ReportScore(globales.maxDistance, "YOUR_TOP_LEADERBOARD_ID", success =>
            {
                if (success)
                {
                    Debug.Log("Update Score Success");
                }
                else
                {
                    Debug.Log("Update Score Fail");
                }
            }
            );
        }

        globales.totalLifeMeters += globales.meterScore;

        Social.ReportScore(globales.totalLifeMeters, "YOUR_TOTAL_LEADERBOARD_ID", success => { });

        this.ShowMetrics();
    }

    void setGameNumber()
    {
        globales.numberOfGames++;
        print("NUMBER OF GAMES " + globales.numberOfGames);
    }

    /// <summary>
    /// Replaces the music instance and stops every sound; the new source is muted when
    /// globales.musicSwitch is true.
    /// </summary>
    void setMusic()
    {
        Destroy(this.currentMusic);
        this.currentMusic = Instantiate(this.music);
        SoundManager.StopAllSounds();
        this.currentMusic.GetComponent<AudioSource>().mute = globales.musicSwitch;
    }

    void resetContinue()
    {
        if(!globales.isContinue)
        {
            globales.isContinue = true;
        }
    }



    /// <summary>
    /// setMusic stops all sounds, so it runs before the start clip plays; the lifetime total is
    /// saved before the run adds to it.
    /// </summary>
    public void toGame()
    {
        globales.dead = false;
        globales.isReseted = false;
        currentState = State.INGAME;
        this.headUpDisplay.updateHUD();
        globales.passStage = false;

        setMusic();
        setGameNumber();
        resetContinue();

        SoundManager.playStartClip();
        
        globales.lastTotalLifeMeters = globales.totalLifeMeters;
        this.stageNameObj.SetActive(true);
        this.stageNameObj.GetComponent<StageName>().setStageName();
        globales.showNewRecord = false;
        // CreatePlayer keeps an existing player, while CreateCubes always builds a new controller.
        CreatePlayer();
        CreateCubes();
        Camera.main.orthographicSize = Camera.main.GetComponent<cameraRails>().initOrthoSize;
        Camera.main.GetComponent<cameraRails>().distanceCamera = 0;
        Camera.main.transform.position = cameraRails.initPos;
        // An existing bar is left where it is; restartGame drops the reference so a new one is
        // placed.
        if (!currentBar)
        {
            currentBar = Instantiate(this.bar);
            Vector3 coord = new Vector3(player.transform.position.x, player.transform.position.y, (player.transform.position.z - (offsetToBarReappear)));
            currentBar.transform.position = coord;
        }
        ProgController.WarmChallengeCheck();

        // Resetear aqui los checkpoints
        cameraRails.checkpointPos = Vector3.zero;
        globales.contadorChallenge = 0;


        print("******** LEVEL " + globales.level + " contadorChallenge " + globales.contadorChallenge + " ChallengeLevel " + globales.currentChallengeIndex + " maxDistance " + globales.maxDistance + " meterScore " + globales.meterScore
           + " passing " + globales.passStage);
    }
    public void toTutorial()
    {
        this.previousState = currentState;
        currentState = State.TUTORIAL;
        this.headUpDisplay.updateHUD();
    }
    /// <summary>
    /// Every call ends with a new controller at (0, 0, -400), destroying the old one if held.
    /// </summary>
    void CreateCubes()
    {
        if (!currentCubesController)
        {
            Vector3 coord = new Vector3(0, 0, -400);
            currentCubesController = Instantiate(cubesControllerObj, coord, Quaternion.identity);
        }
        else
        {
            Destroy(currentCubesController);
            Vector3 coord = new Vector3(0, 0, -400);
            currentCubesController = Instantiate(cubesControllerObj, coord, Quaternion.identity);
        }
    }
    /// <summary>
    /// Spawns at the origin only when no player is held.
    /// </summary>
    void CreatePlayer()
    {
        if (!currentPlayer)
        {
            currentPlayer = Instantiate(player, Vector3.zero, Quaternion.identity);
        }
    }

    /// <summary>
    /// Without the golden version an ad must end with Finished; a skipped or failed ad leaves the
    /// game in CONTINUE.
    /// </summary>
    public void showAdToContinue()
    {
        if (!globales.goldenVersion)
        {
        
            ShowOptions options = new ShowOptions();
            options.resultCallback = result => {
                if(result == ShowResult.Finished)
                {
                    this.ContinueGameAfterAd();
                }
            };
            Advertisement.Show(null, options);
        }
        else
        {
            this.ContinueGameAfterAd();
        }
    }
    /// <summary>
    /// Resumes the run at the continue point: restores INGAME, repositions the bar, restarts the
    /// cubes, shrinks the hole and spawns a player if none is held.
    /// </summary>
    public void ContinueGameAfterAd()
    {
        

        globales.dead = false;
        currentState = State.INGAME;
        this.headUpDisplay.updateHUD();

        if (!currentBar)
        {
            currentBar = Instantiate(this.bar);
        }
        Vector3 coord = new Vector3(player.transform.position.x, player.transform.position.y, (player.transform.position.z - (offsetToBarReappear)));
        currentBar.transform.position = coord;

        globales.isContinue = false;
        globales.passStage = false;


        currentCubesController.SetActive(true);
        this.currentCubesController.GetComponent<cubesController>().destroyAreaPropsForContinue();

        deleteHole();
        SoundManager.playStartClip();
        globales.showNewRecord = false;

        if (!currentPlayer)
        {
            // When playerFelt is set the player returns at x 0 on the continue z, otherwise at the
            // continue x and z.
            if (globales.playerFelt)
            {
                Vector3 coord2 = new Vector3(0, 0, globales.coordContinue.z);
                currentPlayer = Instantiate(player, coord2, Quaternion.identity);
            }
            else
            {
                Vector3 coord3 = new Vector3(globales.coordContinue.x, 0f, globales.coordContinue.z);
                currentPlayer = Instantiate(player, coord3, Quaternion.identity);
            }
        }


        // PONER EN PAUSA EL JUEGO PARA QUE NO MUERAN LOS CUBOS CON EL ADD
        if(!globales.goldenVersion)
        {
            // After an ad the game stays paused in PAUSE with timeScale 0 until backToGame.
            this.pauseGame();
        }

    }

    /// <summary>
    /// Only the first tagged object found is used.
    /// </summary>
    public void selectPlayer()
    {
        GameObject[] players = GameObject.FindGameObjectsWithTag("Player");
        foreach (GameObject taggedPlayer in players)
        {
            currentPlayer = taggedPlayer;
            currentPlayerStatic = currentPlayer;
            break;
        }
    }

    IEnumerator waitForTouchDown()
    {
        // Finishes on the first frame with at least one touch.
        while (Input.touchCount < 1)
        {
            yield return null;
        }
    }

    IEnumerator waitTime(float seconds)
    {
        // Waits whole seconds rounded up: 2.5 runs t = 0, 1, 2, so three one-second waits.
        for (int t = 0; t < seconds; t++)
        {
            yield return new WaitForSeconds(1f);
        }
        yield return null;
    }
    public void setLastKills()
    {
        globales.lastGamePoints = globales.meterScore;
    }

    /// <summary>
    /// Destroy takes effect at the end of the frame, so tag searches in the same frame can still
    /// find these players.
    /// </summary>
    public void clearPlayer()
    {
        GameObject[] players = GameObject.FindGameObjectsWithTag("Player");

        foreach (GameObject player in players)
        {
            Destroy(player);
        }
    }

    /// <summary>
    /// The cube controller is only disabled here, not destroyed; toGame replaces it later.
    /// </summary>
    public void toMenu()
    {
        globales.dead = false;
        currentState = State.MENU;
        this.headUpDisplay.updateHUD();
        clearPlayer();
        deleteHole();

        if (currentCubesController)
        {
            this.currentCubesController.SetActive(false);
        }
        this.medals.GetComponent<HudPics>().showMedals();
        
        SoundManager.StopAllSounds();
        if (!currentMusic)
        {
            currentMusic = Instantiate(this.music);
        }
        setMusic();
       
        this.meshRandomDeco.SetFiguras();
        this.gameObject.GetComponent<globales>().setColor();

    }

    /// <summary>
    /// Removes every object tagged Rock.
    /// </summary>
    public void destroyProps()
    {
        GameObject[] rocks = GameObject.FindGameObjectsWithTag("Rock");
        foreach (GameObject rock in rocks)
        {
            Destroy(rock);
        }
    }

    /// <summary>
    /// Saves data through globales.setData and shrinks the hole.
    /// </summary>
    public void toGameOverRoomSetDataAndAds()
    {
        globales.setData();
        deleteHole();
    }
    public void toSettings()
    {
        this.previousState = currentState;
        currentState = State.SETTINGS;
        this.headUpDisplay.SetArrowButtons();
        this.headUpDisplay.updateHUD();
    }
    public void toReset()
    {
        this.previousState = currentState;
        currentState = State.RESET;
        this.headUpDisplay.updateHUD();
    }
    /// <summary>
    /// timeScale 0 halts scaled time; backToGame sets it back to 1.
    /// </summary>
    public void pauseGame()
    {
        currentState = State.PAUSE;
        this.headUpDisplay.updateHUD();
        Time.timeScale = 0;
    }
    public void backToGame()
    {
        currentState = State.INGAME;
        this.headUpDisplay.updateHUD();
        Time.timeScale = 1;
    }
    /// <summary>
    /// The bar, the controller and the players are removed before toGame so that they are created
    /// fresh. toGame only creates the bar and the player when none is held, and Destroy takes effect
    /// at the end of the frame, so both references are dropped here.
    /// </summary>
    public void restartGame()
    {
        // Restart can come from PAUSE, where timeScale is 0, so time is resumed first.
        Time.timeScale = 1;
        Destroy(currentBar);
        Destroy(currentCubesController);
        clearPlayer();
        currentBar = null;
        currentPlayer = null;
        this.toGame();
    }
    /// <summary>
    /// The pause sets timeScale to 0, but the state is then overwritten with previousState; e.g.
    /// settings opened from MENU with no player returns to MENU.
    /// </summary>
    public void BackButton()
    {
        if(currentPlayer != null)
        {
            this.pauseGame();
        }

        if(currentState == State.RESET)
        {
            currentState = State.MENU;
        }

        if (this.previousState == State.MENU)
        {
            this.medals.GetComponent<HudPics>().showMedals();
        }
        currentState = this.previousState;
        print("aqui");
        this.headUpDisplay.updateHUD();
    }

    /// <summary>
    /// Forces previousState to MENU so the next BackButton from settings goes to the menu.
    /// </summary>
    public void BackButtonToSettings()
    {
        this.toSettings();
        this.previousState = State.MENU;
        print("aqui");
        this.headUpDisplay.updateHUD();
    }

    /// <summary>
    /// Destroys every Player-tagged object, as clearPlayer does.
    /// </summary>
    public void destroyAllPlayers()
    {
        GameObject[] players = GameObject.FindGameObjectsWithTag("Player");

        foreach (GameObject player in players)
        {
            Destroy(player);
        }
    }

    /// <summary>
    /// Pauses only a running game; other screens keep their state.
    /// </summary>
    public void OnApplicationPause()
    {
        if(currentState == State.INGAME)
        {
            this.pauseGame();
        }
    }

}
