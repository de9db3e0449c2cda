/*
 * Runs one match from scene load to its end. Awake finds or creates the shared GameLoaderData
 * object, builds the court prefab and its lightmaps, loads the players, wires the rear camera and
 * puts computer control on one side. It then seats everyone for the first service while the intro
 * camera plays. During play, ball and player scripts report rally outcomes through the public
 * methods; each report invalidates the ball, awards the point through GameStatus, refreshes the
 * score bar and either schedules a re-serve or ends the match. gameState gates the flow as it
 * moves from INTRO to STARTED to ENDED, and to TOURNAMENT_END after a won tournament.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

public class GameController : MonoBehaviour
{
	/// <summary>
	/// Seconds between a scored point and the next service when the match goes on; getRestartTime
	/// also returns it.
	/// </summary>
	private const float RESTART_TIME = 3.0f;
	/// <summary>
	/// Seconds after Awake before SkipIntroMinimunTimeElapsed turns true.
	/// </summary>
	private const float MINIMUN_INTRO_ELAPSED_TIME = 2.0f;
	/// <summary>
	/// Seconds after Awake at which the intro ends on its own, unless it was skipped earlier.
	/// </summary>
	private const float INTRO_TIME = 25.0f;
	/// <summary>
	/// Length of the podium scene before the main menu loads; the win handlers schedule FinishMatch
	/// at a fifth of it, 25 / 5 = 5 seconds after the winning point.
	/// </summary>
	private const float END_SCENE_TIME = 25.0f;

	public Camera currentCamera;
	/// <summary>
	/// Extra wait that RestartLevel passes to MyLoadLevel, counted on top of the RESTART_TIME
	/// already spent in Invoke.
	/// </summary>
	public float gameRestartDelay;
	/// <summary>
	/// Overwritten from the loader data by LoadGameType, so this initial value only holds until
	/// Awake runs.
	/// </summary>
	public GAME_TYPE gameType = GAME_TYPE.SIMPLE_MATCH;
	public GAME_STATE gameState;
	public GameObject redPlayer;
	public GameObject bluePlayer;
	public GameObject redSecondPlayer;
	public GameObject blueSecondPlayer;
	/// <summary>
	/// Filled by LoadPlayers in the order red, blue, second red, second blue; scoring, warm-up,
	/// shirts, podium and closest-player searches all walk this list, so a player missing from it
	/// is never scored or animated.
	/// </summary>
	public List<GameObject> activePlayers;
	public GameObject ball;
	public GameObject pointsIndicator;

	/// <summary>
	/// Fixed world spots for the server, the receiver and the ball; the two ball spots differ only
	/// in x and are picked by the server's hand.
	/// </summary>
	private Vector3 KICK_OFF_POSITION = new Vector3(-7.312083f, 0.07517081f, 17.85663f);
	private Vector3 KICK_OFF_DEFENSE_POSITION = new Vector3(-7.447215f, 0, 26.43361f);
	private Vector3 KICK_OFF_BALL_LEFT_POSTION = new Vector3(-6.495909f, 0.07517081f, 17.85663f);
	private Vector3 KICK_OFF_BALL_RIGHT_POSTION = new Vector3(-8.138254f, 0.07517081f, 17.85663f);
	private GameLoaderData gameLoaderData;
	private GameObject cameraFronton;
	/// <summary>
	/// Set to DOUBLES when either second player is loaded; nothing here sets it back.
	/// </summary>
	public TOURNAMENT_TYPE matchType;
	private int kickOffFailureCounter;
	private GameStatus currentGameStatus;
	private GameObject introCamera;
	/// <summary>
	/// Written only by the two win handlers; ShouldLoadTournamentWinScene and the podium layout
	/// read it.
	/// </summary>
	private bool bluePlayerWon = false;
	private bool skipIntroMinimunTimeElapsed = false;

	public bool SkipIntroMinimunTimeElapsed {
		get {
			return skipIntroMinimunTimeElapsed;
		}
	}

	private GameObject menuInGame;

	/// <summary>
	/// Acts only while play is running at normal speed; because the pause menu sets timeScale to 0,
	/// a second call while paused adds no second menu.
	/// </summary>
	void OnApplicationPause() {
		if(gameState == GAME_STATE.STARTED && Time.timeScale == 1.0f){
			joystick.isVisible = false;
			Time.timeScale = 0.0f;
			BotonPauseScript.visibleInGame = true;
			Object.Instantiate(Resources.Load("prefabs/menu/menupause"));
		}
	}

	/// <summary>
	/// Order matters: the court and loader data must exist before LoadMatchValues reads
	/// gameLoaderData and looks up scene objects such as CameraTrasera.
	/// </summary>
	void Awake ()
	{
		Debug.Log("AWAKE");

		menuInGame = GameObject.Find("MenuInGame");

		gameState = GAME_STATE.INTRO;
		LoadFrontonAndData();
		LoadMatchValues();
		// Ends the intro after INTRO_TIME; UserWantsToForwardCinematic only acts while gameState
		// is INTRO or TOURNAMENT_END, so an earlier skip turns this call into a no-op.
		Invoke("UserWantsToForwardCinematic", INTRO_TIME);
		Invoke("IntroMinimunTimeElapsed", MINIMUN_INTRO_ELAPSED_TIME);
		AudioListener.volume = 1;
		PlayCrowdSound();

		// The CheckBannersVersion object survives scene loads, so this block runs only on the
		// first entry of a session, and only then is SceneDynamic loaded in the background.
		if(GameObject.Find("CheckBannersVersion") == null)
		{
			GameObject bannersObject = (GameObject)GameObject.Instantiate(Resources.Load("Prefabs/Banners/CheckBannersVersion"));
			bannersObject.name = "CheckBannersVersion";
			GameObject.DontDestroyOnLoad(bannersObject);
			StartCoroutine("LoadAsyncGameLevel");
		}
	}

	JoyPad joystick;

	void Start(){
		Debug.Log("START");
		// Only the first pad is used; OnApplicationPause, EnableMenu and EndGame toggle its
		// visibility.
		joystick = GameObject.Find("FixeStick").GetComponent<MultiJoy>().Pads[0];

		// Hides every in-game menu item except ServiceBar until EnableMenu shows them again one
		// second later, so only the fade-in is visible at first.
		foreach(Transform menuItem in menuInGame.transform){

			if(menuItem.name != "ServiceBar"){
				foreach(Renderer r in menuItem.gameObject.GetComponentsInChildren<Renderer>()) {
					r.enabled = false;
				}
			}
		}

		joystick.isVisible = false;
		Debug.Log("Destroy charge image");
		GameObject charge =	GameObject.Find("ChargeImagePrefab(Clone)");
		Object.Destroy(charge);

		// The fade layer is drawn at depth 2; CameraFadeFrom(1, 1.5) starts fully covered and
		// clears over 1.5 seconds.
		iTween.CameraFadeDepth(2);
		iTween.CameraFadeAdd();
		iTween.CameraFadeFrom(1.0f, 1.5f);

		Invoke("EnableMenu", 1.0f);
	}

	/// <summary>
	/// Mirror of the hiding loop in Start: every menu item except ServiceBar is shown again and the
	/// joystick becomes visible.
	/// </summary>
	private void EnableMenu(){
		foreach(Transform menuItem in menuInGame.transform){

			if(menuItem.name != "ServiceBar"){
				foreach(Renderer r in menuItem.gameObject.GetComponentsInChildren<Renderer>()) {
					r.enabled = true;
				}
			}
		}
		joystick.isVisible = true;
	}

	/// <summary>
	/// LoadLevelAsync without additive mode replaces the current scene once loading completes; this
	/// coroutine only waits for it and logs.
	/// </summary>
	IEnumerator LoadAsyncGameLevel() {
		var async = Application.LoadLevelAsync("SceneDynamic");  
		yield return async;
		Debug.Log("Loading complete");
	}  

	private void ShowChargeImage(){
		Object.Instantiate(Resources.Load("Prefabs/menu/TutorialLoading"));
	}

	private void IntroMinimunTimeElapsed()
	{
		skipIntroMinimunTimeElapsed = true;
	}

	private void PlayCrowdSound() 
	{
		GameObject crowdSoundPosition = GameObject.Find("CrowdSoundPosition");
		// The integer form of Random.Range excludes the upper bound, so 0 and 1 each pick one of
		// the two crowd clips with even odds.
		int oneOfPublicAudios = Random.Range(0, 2);
		
		AUDIOS crowdSoundName = 0;
		if (oneOfPublicAudios == 0) {
			crowdSoundName = AUDIOS.PUBLICO1;
		} else {
			crowdSoundName = AUDIOS.PUBLICO2;
		}
		SingletonPelota<AudioManager>.Instance.playAudio(crowdSoundName, 1f, 5f, true, false, crowdSoundPosition, 0f);
	}

	public float getRestartTime() {
		return RESTART_TIME;
	}
 
	/// <summary>
	/// LoadgameLoaderData either finds or creates the object; the court is loaded only when a
	/// GameLoaderData component came back.
	/// </summary>
	private void LoadFrontonAndData()
	{
		LoadgameLoaderData();
		if (gameLoaderData != null) {
			LoadFronton();
		}
	}

	/// <summary>
	/// Order is load-bearing: players must exist before the camera, state circles, arrows and
	/// computer control read them, and SetInitialEnvironment needs all of them; the warm-up starts
	/// 0.2 seconds later.
	/// </summary>
	private void LoadMatchValues()
	{
		LoadPlayers();
		LoadCameraSettings();
		LoadStateCircleOnPlayers();
		HideDirectionArrowOnPlayers();
		LoadPointsToWin();
		LoadIntroCamera();
		LoadGameType();
		AddIASettings();
		SetPlayerTshirts();
		SetInitialEnvironment();
		gameLoaded = true;
		Invoke("AnimatePlayersWarmUp", 0.2f);
	}

	private void LoadgameLoaderData()
	{
		// An existing GameLoaderData object carries the menu's choices into this scene; otherwise
		// a prefab with default values is created.
		if (GameObject.Find("GameLoaderData") != null) {
			gameLoaderData = GameObject.Find("GameLoaderData").gameObject.GetComponent<GameLoaderData>();
		} else {
			GameObject loaderData = (GameObject)GameObject.Instantiate(Resources.Load("Prefabs/Data/GameLoaderData"));
			loaderData.name = "GameLoaderData";
			gameLoaderData = loaderData.GetComponent<GameLoaderData>();
		}
		
	}

	private void LoadGameType()
	{
		gameType = gameLoaderData.gameType;
	}

	/// <summary>
	/// Registers the two main players and then any second players with the CameraFocusSystem, so
	/// totalPlayers ends between 2 and 4; the camera stays inactive until the intro ends.
	/// </summary>
	private void LoadCameraSettings()
	{
		int totalPlayers = 2;
		GameObject cameraFronton = GameObject.Find("CameraTrasera").gameObject;

		cameraFronton.GetComponent<CameraFocusSystem>().players.Add(bluePlayer);
		cameraFronton.GetComponent<CameraFocusSystem>().players.Add(redPlayer);

		// A second player counts when its loader value has non-empty text; LoadPlayers uses the
		// same test.
		if (gameLoaderData.redSecondPlayer.ToString() != String.Empty) {
			cameraFronton.GetComponent<CameraFocusSystem>().players.Add(redSecondPlayer);
			totalPlayers++;
		}

		if (gameLoaderData.blueSecondPlayer.ToString() != String.Empty) {
			cameraFronton.GetComponent<CameraFocusSystem>().players.Add(blueSecondPlayer);
			totalPlayers++;
		}
		cameraFronton.GetComponent<CameraFocusSystem>().totalPlayers = totalPlayers;

		cameraFronton.GetComponent<CameraFocusSystem>().ballObject = GameObject.Find("Ball").gameObject;
		// The local variable above hides the field of the same name, so this assignment is what
		// lets later methods reach the camera.
		this.cameraFronton = cameraFronton;
		cameraFronton.SetActive(false);
	}

	/// <summary>
	/// PlayerLoader.LoadPlayer gets slot numbers 1 to 4 in the order red, blue, second red, second
	/// blue.
	/// </summary>
	private void LoadPlayers()
	{
		redPlayer = PlayerLoader.LoadPlayer(redPlayer, gameLoaderData.redPlayer, TEAM.RED, 1, gameObject);
		activePlayers.Add(redPlayer);
		bluePlayer = PlayerLoader.LoadPlayer(bluePlayer, gameLoaderData.bluePlayer, TEAM.BLUE, 2, gameObject);
		activePlayers.Add(bluePlayer);

		if (gameLoaderData.redSecondPlayer.ToString() != String.Empty) {
			redSecondPlayer = PlayerLoader.LoadPlayer(redSecondPlayer, gameLoaderData.redSecondPlayer, 
			                                          TEAM.RED, 3, gameObject);
			activePlayers.Add(redSecondPlayer);
			matchType = TOURNAMENT_TYPE.DOUBLES;
		}

		if (gameLoaderData.blueSecondPlayer.ToString() != String.Empty) {
			blueSecondPlayer = PlayerLoader.LoadPlayer(blueSecondPlayer, gameLoaderData.blueSecondPlayer, 
			                                           TEAM.BLUE, 4, gameObject);
			activePlayers.Add(blueSecondPlayer);
			matchType = TOURNAMENT_TYPE.DOUBLES;
		}
	}

	private void SetPlayerTshirts()
	{

		// For each player, looks under its Model child for the mesh whose name matches the player
		// object's name ignoring case, and recolours it for the team; Enum.Parse is case-sensitive
		// and throws when the object name is not a PLAYER_NAMES member.
		foreach (GameObject player in activePlayers) {
			foreach (Transform playerChild in player.transform) {
				if (playerChild.name == "Model") {
					foreach (Transform model in playerChild) {
						if (model.name.ToLower() == player.name.ToLower()) {
							ChangeTshirt.Change(player.GetComponent<PlayerController>().currentPlayerTeam, 
				                    (PLAYER_NAMES)Enum.Parse(typeof(PLAYER_NAMES), player.name), 
				                    model.gameObject);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Shows the StateCircle only on a player with playerNumber 2 who is not on the side
	/// AddIASettings hands to the computer; every other circle is hidden.
	/// </summary>
	private void LoadStateCircleOnPlayers()
	{
		if (gameLoaderData.isIA == TEAM.BLUE) {
			foreach (GameObject player in activePlayers) {
				if (player.GetComponent<PlayerController>().currentPlayerTeam == TEAM.BLUE) {
					GameObject stateCircle = player.transform.Find("StateCircle").gameObject;
					stateCircle.SetActive(false);
				} else if (player.GetComponent<PlayerController>().playerNumber == 2) {
					GameObject stateCircle = player.transform.Find("StateCircle").gameObject;
					stateCircle.SetActive(true);
				} else {
					GameObject stateCircle = player.transform.Find("StateCircle").gameObject;
					stateCircle.SetActive(false);
				}
			}
		} else {
			foreach (GameObject player in activePlayers) {
				if (player.GetComponent<PlayerController>().currentPlayerTeam == TEAM.RED) {
					GameObject stateCircle = player.transform.Find("StateCircle").gameObject;
					stateCircle.SetActive(false);
				} else if (player.GetComponent<PlayerController>().playerNumber == 2) {
					GameObject stateCircle = player.transform.Find("StateCircle").gameObject;
					stateCircle.SetActive(true);
				} else {
					GameObject stateCircle = player.transform.Find("StateCircle").gameObject;
					stateCircle.SetActive(false);
				}
			}
		}
	}

	/// <summary>
	/// Only the player with playerNumber 2 keeps its direction arrow.
	/// </summary>
	private void HideDirectionArrowOnPlayers()
	{

		foreach(GameObject player in activePlayers){
			if(player.GetComponent<PlayerController>().playerNumber != 2){
				player.transform.Find("DirectionArrow").gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// The intro camera is moved under this controller and serves as currentCamera until
	/// DisableIntroCameraAndEnableGameView swaps in the rear camera.
	/// </summary>
	private void LoadIntroCamera()
	{
		introCamera = GameObject.Find("IntroCameraObjects");
		introCamera.transform.parent = this.transform;
		currentCamera = introCamera.GetComponentInChildren<Camera>();
	}

	/// <summary>
	/// isIA == TEAM.BLUE gives the blue side to the computer at the chosen level, and any other
	/// value gives the red side. The other side's first player stays manual, while its second
	/// player, if any, always gets PlayerIAMedium. Every computer player is given the other side's
	/// first player as its opponent, plus its own team.
	/// </summary>
	private void AddIASettings()
	{
		if (gameLoaderData.isIA == TEAM.BLUE) {
			bluePlayer = activateIA(bluePlayer);
			if (blueSecondPlayer != null) {
				blueSecondPlayer = activateIA(blueSecondPlayer);
			}
			if (redSecondPlayer != null) {
				redSecondPlayer.AddComponent<PlayerIAMedium>();
				redSecondPlayer.GetComponent<PlayerIAMedium>().Oponent = bluePlayer;
				redSecondPlayer.GetComponent<PlayerIAMedium>().PlayerTeam = TEAM.RED;
			}
			// Each case must fetch the same component type that activateIA added, since
			// GetComponent returns null for any other level's type.
			switch (gameLoaderData.iaType) {
			case IA_TYPES.EASY:
				bluePlayer.GetComponent<PlayerIAEasy>().Oponent = redPlayer;
				bluePlayer.GetComponent<PlayerIAEasy>().PlayerTeam = TEAM.BLUE;
				if (blueSecondPlayer != null) {
					blueSecondPlayer.GetComponent<PlayerIAEasy>().Oponent = redPlayer;
					blueSecondPlayer.GetComponent<PlayerIAEasy>().PlayerTeam = TEAM.BLUE;
				}
				break;
			case IA_TYPES.MEDIUM:
				bluePlayer.GetComponent<PlayerIAMedium>().Oponent = redPlayer;
				bluePlayer.GetComponent<PlayerIAMedium>().PlayerTeam = TEAM.BLUE;
				if (blueSecondPlayer != null) {
					blueSecondPlayer.GetComponent<PlayerIAMedium>().Oponent = redPlayer;
					blueSecondPlayer.GetComponent<PlayerIAMedium>().PlayerTeam = TEAM.BLUE;
				}
				break;
			case IA_TYPES.HARD:
				bluePlayer.GetComponent<PlayerIAHard>().Oponent = redPlayer;
				bluePlayer.GetComponent<PlayerIAHard>().PlayerTeam = TEAM.BLUE;
				if (blueSecondPlayer != null) {
					blueSecondPlayer.GetComponent<PlayerIAHard>().Oponent = redPlayer;
					blueSecondPlayer.GetComponent<PlayerIAHard>().PlayerTeam = TEAM.BLUE;
				}
				break;
			}
		} else {
			redPlayer = activateIA(redPlayer);
			if (redSecondPlayer != null) {
				redSecondPlayer = activateIA(redSecondPlayer);
			}
			if (blueSecondPlayer != null) {
				blueSecondPlayer.AddComponent<PlayerIAMedium>();
				blueSecondPlayer.GetComponent<PlayerIAMedium>().Oponent = redPlayer;
				blueSecondPlayer.GetComponent<PlayerIAMedium>().PlayerTeam = TEAM.BLUE;
			}
			switch (gameLoaderData.iaType) {
			case IA_TYPES.EASY:
				redPlayer.GetComponent<PlayerIAEasy>().Oponent = bluePlayer;
				redPlayer.GetComponent<PlayerIAEasy>().PlayerTeam = TEAM.RED;
				if (redSecondPlayer != null) {
					redSecondPlayer.GetComponent<PlayerIAEasy>().Oponent = bluePlayer;
					redSecondPlayer.GetComponent<PlayerIAEasy>().PlayerTeam = TEAM.RED;
				}
				break;
			case IA_TYPES.MEDIUM:
				redPlayer.GetComponent<PlayerIAMedium>().Oponent = bluePlayer;
				redPlayer.GetComponent<PlayerIAMedium>().PlayerTeam = TEAM.RED;
				if (redSecondPlayer != null) {
					redSecondPlayer.GetComponent<PlayerIAMedium>().Oponent = bluePlayer;
					redSecondPlayer.GetComponent<PlayerIAMedium>().PlayerTeam = TEAM.RED;
				}
				break;
			case IA_TYPES.HARD:
				redPlayer.GetComponent<PlayerIAHard>().Oponent = bluePlayer;
				redPlayer.GetComponent<PlayerIAHard>().PlayerTeam = TEAM.RED;
				if (redSecondPlayer != null) {
					redSecondPlayer.GetComponent<PlayerIAHard>().Oponent = bluePlayer;
					redSecondPlayer.GetComponent<PlayerIAHard>().PlayerTeam = TEAM.RED;
				}
				break;
			}
		}
	}

	/// <summary>
	/// Adds exactly one computer-control component that matches iaType and returns the same object;
	/// an iaType outside the three cases adds nothing.
	/// </summary>
	private GameObject activateIA(GameObject player)
	{
		switch (gameLoaderData.iaType) {
		case IA_TYPES.EASY:
			player.AddComponent<PlayerIAEasy>();
			break;
		case IA_TYPES.MEDIUM:
			player.AddComponent<PlayerIAMedium>();
			break;
		case IA_TYPES.HARD:
			player.AddComponent<PlayerIAHard>();
			break;
		}
		return player;
	}

	private void LoadFronton()
	{
		// When the chosen court has no prefab, the name itself is rewritten to BILBAO, so
		// LoadLightMaps later reads the matching lightmap folder.
		if(Resources.Load("Prefabs/Frontones/" + gameLoaderData.frontonName) == null)
		{
			gameLoaderData.frontonName = "BILBAO";
		}

		GameObject fronton = (GameObject)GameObject.Instantiate(Resources.Load("Prefabs/Frontones/" + gameLoaderData.frontonName));
		if (fronton == null) {
			LoadFrontonByDefault(ref fronton);
		}
		// Parenting the court under this controller keeps it grouped with the intro camera and
		// other match objects.
		fronton.transform.parent = transform;
		LoadLightMaps();
	}

	private void LoadFrontonByDefault(ref GameObject fronton)
	{
		fronton = (GameObject)GameObject.Instantiate(Resources.Load("Prefabs/Frontones/bilbao"));
	}

	/// <summary>
	/// Replaces the scene's lightmap array with pairs named LightmapFar-i and LightmapNear-i; for
	/// example, 6 textures give 3 entries for i = 0 to 2. An odd count leaves one texture out, and
	/// First throws when a name in the range is missing.
	/// </summary>
	private void LoadLightMaps() {
	
		Texture2D[] lightmaps = Resources.LoadAll("Lightmaps/"+gameLoaderData.frontonName, typeof(Texture2D)).Cast<Texture2D>().ToArray();
		List<Texture2D> lightmapsList = new List<Texture2D>(lightmaps);

		List<LightmapData> textures = new List<LightmapData>();
		for (int i = 0; i < lightmaps.Length/2; i++) {
			LightmapData lightmap = new LightmapData();
			lightmap.lightmapFar = findTextureWithName(lightmapsList, "LightmapFar-" + i);
			lightmap.lightmapNear = findTextureWithName(lightmapsList, "LightmapNear-" + i);
			textures.Add(lightmap);
		}
		LightmapSettings.lightmaps = textures.ToArray();
	}

	private Texture2D findTextureWithName(List<Texture2D> textures, string name) {
		return textures.First(t => t.name.Equals(name));
	}

	private void LoadPointsToWin()
	{
		// GameStatus on this same object holds the score; CheckIfGameIsEnded compares both teams
		// against this value.
		GetComponent<GameStatus>().PointsToWin = gameLoaderData.pointsToWin;
	}

	private void SetInitialEnvironment()
	{
		SetInitialGameStatus();
		SetInitialPositions();

	}

	/// <summary>
	/// Resets bounces, restores normal time and puts the ball in WAITING_FOR_SERVICE; that state
	/// makes the rally reports ignore stray events until the serve. Only the team in teamToHit is
	/// put into KICK_OFF mode, and setNumberOfPlayers receives 2 even in doubles.
	/// </summary>
	private void SetInitialGameStatus()
	{
		currentGameStatus = GetComponent<GameStatus>();
		currentGameStatus.ballBounces = 0;
		Time.timeScale = 1;
		currentGameStatus.setNumberOfPlayers(2);
		currentGameStatus.setBallState(BALL_STATE.WAITING_FOR_SERVICE);

		if (currentGameStatus.teamToHit == TEAM.BLUE) {
			currentGameStatus.setBluePlayerMode(PLAYER_PLAY_MODE.KICK_OFF);
		} else {
			currentGameStatus.setRedPlayerMode(PLAYER_PLAY_MODE.KICK_OFF);
		}
	}

	/// <summary>
	/// Runs only between rallies, from MyLoadLevel: switches the rear camera to PLAYING and has
	/// every player re-run its setup.
	/// </summary>
	private void SetPlayersInitialGameStatus()
	{
		cameraFronton.GetComponent<CameraFocusSystem>().cameraState = CAMERA_STATE.PLAYING;
		
		foreach(GameObject player in activePlayers) {
			player.GetComponent<PlayerController>().InitPlayerSettings();
			player.GetComponent<PlayerController>().ReloadPlayerSettings();
		}
	}

	private void SetInitialPositions()
	{
		SetUpPlayersOnKickOff();
		SetUpKickOfBallPosition(bluePlayer);
	}

	/// <summary>
	/// Only the two first players are moved; second players keep their positions.
	/// </summary>
	private void SetUpPlayersOnKickOff()
	{
		if (currentGameStatus.teamToHit == TEAM.BLUE) {
			bluePlayer.transform.position = KICK_OFF_POSITION;
			redPlayer.transform.position = KICK_OFF_DEFENSE_POSITION;
		} else {
			bluePlayer.transform.position = KICK_OFF_DEFENSE_POSITION;
			redPlayer.transform.position = KICK_OFF_POSITION;
		}
	}

	/// <summary>
	/// The argument is always overwritten by the server picked from teamToHit; the ball goes to the
	/// left or right spot by that player's hand, is stopped and stays hidden until the serve.
	/// </summary>
	private void SetUpKickOfBallPosition(GameObject player)
	{
		if (currentGameStatus.teamToHit == TEAM.BLUE) {
			player = bluePlayer;
		} else {
			player = redPlayer;
		}

		if (player.GetComponent<PlayerData>().hand == HAND.LEFT_HANDED) {
			ball.transform.position = KICK_OFF_BALL_LEFT_POSTION;
		} else {
			ball.transform.position = KICK_OFF_BALL_RIGHT_POSTION;
		}
		ball.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
		ball.GetComponent<Renderer>().enabled = false;
 	}

	/// <summary>
	/// Runs 0.2 seconds after loading and only if the intro is still on, so skipping earlier leaves
	/// the players without a warm-up.
	/// </summary>
	private void AnimatePlayersWarmUp(){
		if (gameState == GAME_STATE.INTRO) {
			foreach (GameObject player in activePlayers) {
				player.GetComponent<PlayerController>().AnimatePlayerWarmUp();
			}
		}
	}

	/// <summary>
	/// Called when the intro ends so warm-up animations do not run into play.
	/// </summary>
	private void StopPlayerWarmsUp(){
		foreach (GameObject player in activePlayers) {
			player.GetComponent<PlayerController>().StopPlayerBehaviourAnimation();
		}
	}

	/// <summary>
	/// Counts only for a live ball that has not bounced yet. Invalidating it first makes every
	/// later report for the same rally fail the ball-state guards here and in BallbouncesOverLimit
	/// and KickOffFailure.
	/// </summary>
	public void BallHitOutOfGameField()
	{
		if (currentGameStatus.ballState != BALL_STATE.WAITING_FOR_SERVICE &&
		    currentGameStatus.ballState != BALL_STATE.INVALID &&
		    currentGameStatus.ballBounces < 1) {
			InvalidateBall();
			Debug.Log("BallHitOutOfGameField");
			FailurePointIncrement();
			CheckIfAnyTeamHasWin();
		}
	}

	/// <summary>
	/// Has no bounce check; a live ball scores through SuccessPointIncrement, which favours the
	/// side not in ATTACK mode.
	/// </summary>
	public void BallbouncesOverLimit()
	{
		if (currentGameStatus.ballState != BALL_STATE.WAITING_FOR_SERVICE &&
		    currentGameStatus.ballState != BALL_STATE.INVALID) {
			InvalidateBall();
			SuccessPointIncrement();
			CheckIfAnyTeamHasWin();
		}
	}

	/// <summary>
	/// Has no ball-state guard, so every call invalidates the ball and awards another point.
	/// </summary>
	public void PlayerDoABadHit()
	{
		InvalidateBall();
		Debug.Log("PlayerDoABadHit");
		FailurePointIncrement();
		CheckIfAnyTeamHasWin();
	}

	/// <summary>
	/// Example: red in ATTACK makes blue players PlayerScored and red players PlayerFailed, then
	/// adds one to blue. With neither side in ATTACK no points change, but the sound, score bar
	/// refresh and points popup still run.
	/// </summary>
	private void SuccessPointIncrement()
	{
		PlayPointSound();
		if (currentGameStatus.redPlayerMode == PLAYER_PLAY_MODE.ATTACK) {
			foreach(GameObject player in activePlayers) {
				if (player.GetComponent<PlayerController>().currentPlayerTeam == TEAM.BLUE) {
					player.GetComponent<PlayerController>().PlayerScored();
				} else {
					player.GetComponent<PlayerController>().PlayerFailed();
				}
			}
			currentGameStatus.incrementBlueTeamPoints();
		} else if (currentGameStatus.bluePlayerMode == PLAYER_PLAY_MODE.ATTACK){
			foreach(GameObject player in activePlayers) {
                if (player.GetComponent<PlayerController>().currentPlayerTeam == TEAM.BLUE) {
					player.GetComponent<PlayerController>().PlayerFailed();
				} else {
					player.GetComponent<PlayerController>().PlayerScored();
				}
			}
			currentGameStatus.incrementRedTeamPoints();
		}

		GuiMenuInGameScript menu = GameObject.Find("GUI_scorebar").GetComponent<GuiMenuInGameScript>();
		menu.ModifyResult();
		pointsIndicator.GetComponent<PointsMovementScript>().showPoints();
	}

	/// <summary>
	/// The reverse of SuccessPointIncrement: the side in ATTACK mode takes the point. For example,
	/// blue in ATTACK marks blue players as scored and adds one to blue.
	/// </summary>
	private void FailurePointIncrement()
	{
		PlayPointSound();
		if (currentGameStatus.redPlayerMode == PLAYER_PLAY_MODE.ATTACK) {
			foreach(GameObject player in activePlayers) {
				if (player.GetComponent<PlayerController>().currentPlayerTeam == TEAM.BLUE) {
					player.GetComponent<PlayerController>().PlayerFailed();
				} else {
					player.GetComponent<PlayerController>().PlayerScored();
				}
			}
			currentGameStatus.incrementRedTeamPoints();
		} else if(currentGameStatus.bluePlayerMode == PLAYER_PLAY_MODE.ATTACK){
			foreach(GameObject player in activePlayers) {
             	if (player.GetComponent<PlayerController>().currentPlayerTeam == TEAM.BLUE) {
					player.GetComponent<PlayerController>().PlayerScored();
				} else {
					player.GetComponent<PlayerController>().PlayerFailed();
				}
			}
			currentGameStatus.incrementBlueTeamPoints();
		}

		GuiMenuInGameScript menu = GameObject.Find("GUI_scorebar").GetComponent<GuiMenuInGameScript>();
		menu.ModifyResult();
		pointsIndicator.GetComponent<PointsMovementScript>().showPoints();
	}

	private void PlayPointSound() 
	{
		// Even odds between the two applause clips, as with the crowd sound.
		int oneOfWinnerAudios = UnityEngine.Random.Range(0, 2);
		
		AUDIOS pointSoundName = 0;
		if (oneOfWinnerAudios == 0) {
			pointSoundName = AUDIOS.APLAUSOS1;
		} else {
			pointSoundName = AUDIOS.APLAUSOS2;
		}
		SingletonPelota<AudioManager>.Instance.playAudio(pointSoundName, 1f, 15f, false, true, this.gameObject, 0f);
	}

	private void InvalidateBall()
	{
		currentGameStatus.setBallState(BALL_STATE.INVALID);
	}

	/// <summary>
	/// No scene is loaded: after a fade, MyLoadLevel re-runs player and environment setup in this
	/// scene. Resetting timeScale to 1 lets its WaitForSeconds, which runs on scaled time, elapse.
	/// </summary>
	private void RestartLevel()
	{
		Fadeout();
		StartCoroutine(MyLoadLevel(gameRestartDelay, Application.loadedLevelName));
		Time.timeScale = 1;
	}

	/// <summary>
	/// Waits delay seconds of scaled time, then reseats players and ball for the next service with
	/// the serving team GameStatus currently holds.
	/// </summary>
	private IEnumerator MyLoadLevel(float delay, string levelName)  
	{
		yield return new WaitForSeconds(delay);

		SetPlayersInitialGameStatus();
		SetInitialEnvironment();
	}

	/// <summary>
	/// A clean serve clears the bounce count, which BallHitOutOfGameField requires to be below 1.
	/// </summary>
	public void KickOffSuccess()
	{
		kickOffFailureCounter = 0;
		currentGameStatus.ballBounces = 0;
	}

	/// <summary>
	/// Once the match has ended or is still in its intro, points no longer trigger a win or a
	/// re-serve.
	/// </summary>
	private void CheckIfAnyTeamHasWin()
	{
		if (gameState == GAME_STATE.STARTED) {
			CheckIfGameIsEnded();
		}
	}

	/// <summary>
	/// A side wins on reaching exactly PointsToWin; with 10 to win and red at 10, ManageRedTeamWin
	/// runs. Otherwise a friendly always re-serves after RESTART_TIME, and a tournament re-serves
	/// unless ShouldLoadTournamentWinScene is true.
	/// </summary>
	private void CheckIfGameIsEnded ()
	{
		if (currentGameStatus.redTeamPoints == currentGameStatus.PointsToWin) {
			ManageRedTeamWin();
		} else if (currentGameStatus.blueTeamPoints == currentGameStatus.PointsToWin) {
			ManageBlueTeamWin();
		} else if (gameType == GAME_TYPE.SIMPLE_MATCH) {
			Invoke("RestartLevel", RESTART_TIME);
		} else if (!ShouldLoadTournamentWinScene()) {
			Invoke("RestartLevel", RESTART_TIME);
		}
	}

	private bool ShouldLoadTournamentWinScene() 
	{
		// True only when nextMatch is 4 and blue has won; for example, nextMatch 4 with
		// bluePlayerWon true leads to the podium scene.
		if(((Tournament.Instance.nextMatch + 1) == GlobalConstants.TOURNAMENT_GAMES) && bluePlayerWon)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Setting ENDED stops CheckIfAnyTeamHasWin from reacting to later points; the camera
	/// celebrates the red winner and FinishMatch follows 5 seconds later.
	/// </summary>
	private void ManageRedTeamWin()
	{
		gameState = GAME_STATE.ENDED;
		cameraFronton.GetComponent<CameraFocusSystem>().cameraState = CAMERA_STATE.CELEBRATING;
		cameraFronton.GetComponent<CameraFocusSystem>().winnerPlayer = redPlayer;
		bluePlayerWon = false;
		Invoke("FinishMatch", END_SCENE_TIME/5);
	}

	/// <summary>
	/// Same as the red handler with blue as winner; bluePlayerWon set here is what opens the
	/// tournament podium path in FinishMatch.
	/// </summary>
	private void ManageBlueTeamWin()
	{
		gameState = GAME_STATE.ENDED;
		cameraFronton.GetComponent<CameraFocusSystem>().cameraState = CAMERA_STATE.CELEBRATING;
		cameraFronton.GetComponent<CameraFocusSystem>().winnerPlayer = bluePlayer;
		bluePlayerWon = true;
		Invoke("FinishMatch", END_SCENE_TIME/5);
	}

	/// <summary>
	/// A blue win in the deciding tournament match switches to TOURNAMENT_END, saves the result and
	/// plays the podium scene; every other ending shows the win menu through EndGame.
	/// </summary>
	private void FinishMatch()
	{
		if (gameType == GAME_TYPE.TOURNAMENT) {
			if (ShouldLoadTournamentWinScene()) {

				foreach (GameObject player in activePlayers) {
					player.GetComponent<PlayerController>().playerState = PLAYER_STATE.CELEBRATING;
				}
				bluePlayer.GetComponent<PlayerController>().AnimateTournamentWon();
				// In COUPLE mode blueSecondPlayer is expected to be loaded, since it also plays
				// the trophy animation.
				if (gameLoaderData.gameMode == GAME_MODE.COUPLE) {
					blueSecondPlayer.GetComponent<PlayerController>().AnimateTournamentWon();
				}
				gameState = GAME_STATE.TOURNAMENT_END;
				// This path skips EndGame, so the tournament result is saved here instead.
				EndTournamentGameIfNeccesary();
				RunEndScene();
			} else {
				EndGame();					
			}
		} else {
			EndGame();
		}
	}

	/// <summary>
	/// Stops players, removes their circles, spawns TournamentWinObjects and seats players on the
	/// podium. AttachTrophyToWinner finds the trophies by name, so it must run after that prefab is
	/// spawned. The crowd and the match camera are destroyed, and the menu loads after
	/// END_SCENE_TIME.
	/// </summary>
	private void RunEndScene() 
	{
		SetPlayerIdlePosition();
		RemoveStateCircles();
		AddTournamentWinObjects();
		SetPlayersPositionInPodium();
		AttachTrophyToWinner();

		GameObject crowd = GameObject.Find("CROWD");
		Destroy (crowd);

		GameObject cameraTrasera = GameObject.Find("CameraTrasera");
		Destroy (cameraTrasera);

		Invoke("UserWantsToForwardCinematic", END_SCENE_TIME);
	}

	private void RemoveStateCircles()
	{
		foreach (GameObject player in activePlayers) 
		{
			GameObject stateCircle = player.transform.Find("StateCircle").gameObject;
			if(stateCircle)
			{
				Destroy(stateCircle);
			}
		}
	}

	/// <summary>
	/// Parents each trophy to the HumanRArmDigit43 bone of a blue player and zeroes its local
	/// position with a 270 degree x rotation, so it follows the hand animation; only blue players
	/// get trophies.
	/// </summary>
	private void AttachTrophyToWinner()
	{
		GameObject player1Trophy = GameObject.Find("player1Trophy");
		player1Trophy.transform.parent = GameObjectUtils.GetGameObjectFromChildren(bluePlayer, "HumanRArmDigit43").transform;
		player1Trophy.transform.localPosition = Vector3.zero;
		player1Trophy.transform.localRotation = Quaternion.Euler(270, 0, 0);

		if (gameLoaderData.gameMode == GAME_MODE.COUPLE) {
			GameObject player2Trophy = GameObject.Find("player2Trophy");
			player2Trophy.transform.parent = GameObjectUtils.GetGameObjectFromChildren(blueSecondPlayer, "HumanRArmDigit43").transform;
			player2Trophy.transform.localPosition = Vector3.zero;
			player2Trophy.transform.localRotation = Quaternion.Euler(270, 0, 0);	
		}
	}

	private void AddTournamentWinObjects() 
	{
		Object.Instantiate(Resources.Load("Prefabs/props/TournamentWinObjects"));
	}

	/// <summary>
	/// The loader's gameMode picks between the two-player and four-player podium layouts.
	/// </summary>
	private void SetPlayersPositionInPodium()
	{
		if (gameLoaderData.gameMode == GAME_MODE.INDIVIDUAL) {
			SetIndividualGamePositionsInPodium();
		} else {
			SetCoupleGamePositionsInPodium();
		}
	}

	private void SetPlayerIdlePosition()
	{
		foreach (GameObject player in activePlayers) {
			player.GetComponent<PlayerAnimator>().AnimateIdle();
		}
	}

	/// <summary>
	/// The winner takes the raised front slot and the loser the lower slot behind it; both face 270
	/// degrees about y.
	/// </summary>
	private void SetIndividualGamePositionsInPodium()
	{
		if (bluePlayerWon) {
			bluePlayer.transform.position = new Vector3(-5.2f, 0.6f, 18.3f);
			bluePlayer.transform.rotation = Quaternion.Euler(0, 270, 0);

			redPlayer.transform.position = new Vector3(-5.2f, 0.34f, 20.0f);
			redPlayer.transform.rotation = Quaternion.Euler(0, 270, 0);
		} else {
			redPlayer.transform.position = new Vector3(-5.2f, 0.6f, 18.3f);
			redPlayer.transform.rotation = Quaternion.Euler(0, 270, 0);

			bluePlayer.transform.position = new Vector3(-5.2f, 0.34f, 20.0f);
			bluePlayer.transform.rotation = Quaternion.Euler(0, 270, 0);
		}
	}

	/// <summary>
	/// Winners take the two slots with the lower z and losers the two higher ones; all four face
	/// the same way.
	/// </summary>
	private void SetCoupleGamePositionsInPodium()
	{
		if (bluePlayerWon) {
			redPlayer.transform.position = new Vector3(-5.2f, 0.6f,  19.7348f);
			redPlayer.transform.rotation = Quaternion.Euler(0, 270, 0);

			redSecondPlayer.transform.position = new Vector3(-5.2f, 0.6f, 20.5f);
			redSecondPlayer.transform.rotation = Quaternion.Euler(0, 270, 0);
			
			bluePlayer.transform.position = new Vector3(-5.2f, 0.6f, 18.00306f);
			bluePlayer.transform.rotation = Quaternion.Euler(0, 270, 0);

			blueSecondPlayer.transform.position = new Vector3(-5.2f, 0.6f, 18.87307f);
			blueSecondPlayer.transform.rotation = Quaternion.Euler(0, 270, 0);
		} else {
			bluePlayer.transform.position = new Vector3(-5.2f, 0.6f, 19.7348f);
			bluePlayer.transform.rotation = Quaternion.Euler(0, 270, 0);

			blueSecondPlayer.transform.position = new Vector3(-5.2f, 0.6f, 20.5f);
			blueSecondPlayer.transform.rotation = Quaternion.Euler(0, 270, 0);
			
			redPlayer.transform.position = new Vector3(-5.2f, 0.6f, 18.00306f);
			redPlayer.transform.rotation = Quaternion.Euler(0, 270, 0);

			redSecondPlayer.transform.position = new Vector3(-5.2f, 0.6f, 18.87307f);
			redSecondPlayer.transform.rotation = Quaternion.Euler(0, 270, 0);
		}
	}

	/// <summary>
	/// Saves any tournament win, then freezes time so only the win menu runs; Invoke calls
	/// scheduled on scaled time do not fire while timeScale is 0.
	/// </summary>
	private void EndGame()
	{
        Debug.Log("END GAME");
		joystick.isVisible = false;
		EndTournamentGameIfNeccesary();
		Time.timeScale = 0;
		Object.Instantiate(Resources.Load("Prefabs/menu/winMenu"));
	}

	private void EndTournamentGameIfNeccesary ()
	{
        // Saves only for a tournament that blue finished ahead, with red's score as IaResult and
        // blue's as PlayerResult.
        if (gameType == GAME_TYPE.TOURNAMENT && currentGameStatus.blueTeamPoints > currentGameStatus.redTeamPoints) 
		{
			TournamentManager.saveMatchResults(new MatchResults()
			{
				IaResult = currentGameStatus.redTeamPoints,
				PlayerResult = currentGameStatus.blueTeamPoints
			});
            Debug.Log("MARCHHRESULTS");
		}
	}

	public void KickOffHalfFailure()
	{
		KickOffFailure();
	}

	/// <summary>
	/// In INTRO it swaps to the match camera and starts play; in TOURNAMENT_END it fades out and
	/// loads principalMenu after 0.5 seconds; in any other state it does nothing.
	/// </summary>
	public void UserWantsToForwardCinematic()
	{
		if (gameState == GAME_STATE.INTRO) {
			DisableIntroCameraAndEnableGameView();
			gameState = GAME_STATE.STARTED;
			StopPlayerWarmsUp();

		} else if (gameState == GAME_STATE.TOURNAMENT_END) {
			Fadeout();
			Invoke("LoadFirstMenu", 0.5f);			
		}
	}

	private void LoadFirstMenu()
	{
		Application.LoadLevel ("principalMenu");
	}

	/// <summary>
	/// The intro camera is destroyed here, so this swap happens only once per scene.
	/// </summary>
	private void DisableIntroCameraAndEnableGameView()
	{
		introCamera.SetActive(false);
		Destroy(introCamera);
		cameraFronton.SetActive(true);
		currentCamera = cameraFronton.GetComponent<Camera>();
		Fadeout();
	}

	/// <summary>
	/// Swaps attack and defence modes and the serving team, then reseats everyone after 1 second.
	/// </summary>
	private void restartKickOff()
	{
		currentGameStatus.setPermuteAttackDefensePlayerMode();
		currentGameStatus.setPermuteTeamToHit();
		StartCoroutine(MyLoadLevel(1, Application.loadedLevelName));
	}

	public List<GameObject> getActivePlayers() 
	{
		return activePlayers;
	}

	/// <summary>
	/// Guarded like BallHitOutOfGameField but without the bounce check; a failed serve scores
	/// through FailurePointIncrement.
	/// </summary>
	public void KickOffFailure()
	{
		if (currentGameStatus.ballState != BALL_STATE.WAITING_FOR_SERVICE && currentGameStatus.ballState != BALL_STATE.INVALID) {
			InvalidateBall();
			Debug.Log("KickOffFailure");
			FailurePointIncrement();
			CheckIfAnyTeamHasWin();
		}
	}

	/**
	 * Returns the player of the given team that is closest to the interception point
	 */
	public GameObject getClosestPlayerTotheBallByTeam(TEAM playerTeam, Vector3 interceptionPoint)
	{
		// Starting from 10000 means a player farther than that is never picked; the result is null
		// when the team has no player in activePlayers.
		float currentDistance = 10000;
		GameObject closestPlayer = null;

		foreach (GameObject player in activePlayers) 
		{
			if(player.GetComponent<PlayerController>().currentPlayerTeam == playerTeam)
			{
				float playerDistance = Vector3.Distance(player.transform.position, interceptionPoint);
				
				if (playerDistance < currentDistance) 
				{
					currentDistance = playerDistance;
					closestPlayer = player;
				}
			}
		}
		
		return closestPlayer;
	}

	/// <summary>
	/// Covers the view at half opacity and clears it over one second, masking resets and camera
	/// swaps.
	/// </summary>
	private void Fadeout()
	{
		iTween.CameraFadeAdd();
		iTween.CameraFadeFrom(0.5f, 1.0f);
	}

	/// <summary>
	/// Turns true at the end of LoadMatchValues, once Awake's match setup has finished.
	/// </summary>
	public bool gameLoaded = false;
}
