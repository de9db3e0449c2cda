// The match's jobs and the rules they rest on, through the game's own scripts.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class GameplayTests
{
	// SceneDynamic from the menus' choices (red is the computer), the intro skipped by a hit press after 2 s.
	static GameLoaderData Match(Action<GameLoaderData> choose = null)
	{
		string dir = Path.Combine(Path.GetTempPath(), "pd-gameplay-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		Game.Start(dir);
		StandIn.Seed(8);
		GameObject go = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Prefabs/Data/GameLoaderData"));
		go.name = "GameLoaderData";
		UnityEngine.Object.DontDestroyOnLoad(go);
		GameLoaderData data = go.GetComponent<GameLoaderData>();
		if (choose != null)
			choose(data);
		Application.LoadLevel("SceneDynamic");
		Game.Run(2.5f);
		Game.Tap("buttonNormal");
		Assert.Equal(GAME_STATE.STARTED, Controller.gameState);
		return data;
	}

	static GameController Controller { get { return GameObject.Find("GameController").GetComponent<GameController>(); } }
	static GameStatus Rally { get { return GameObject.Find("GameController").GetComponent<GameStatus>(); } }
	static GameObject Ball { get { return GameObject.Find("Ball"); } }
	static GameObject Human { get { return Controller.bluePlayer; } }

	// The human's two taps on a hit button, the second after the bar's marker climbed for the given time.
	static void Serve(float climb)
	{
		Game.Tap("buttonNormal");
		Game.Run(climb);
		Game.Tap("buttonNormal");
	}

	// The ball comes back to blue's player, who stands still at (x, z), into its reach on its right-hand side.
	static void Incoming(float x, float z, float side = -0.5f)
	{
		if (Human.transform.position != new Vector3(x, 0.075f, z))
		{
			Human.transform.position = new Vector3(x, 0.075f, z);
			Game.Run(0.6f);
		}
		// It leaves the frontis on red's turn, so the turn passes to blue.
		Rally.teamToHit = TEAM.RED;
		Rally.setBluePlayerMode(PLAYER_PLAY_MODE.ATTACK);
		StandIn.Collision(Ball, GameObject.Find("Frontis"), new Vector3(0, 0, -5));
		Ball.GetComponent<Rigidbody>().velocity = Vector3.zero;
		Ball.transform.position = new Vector3(x + side, 1, z + 0.3f);
		Game.Frame();
	}

	static Touch Finger(float x, float y, TouchPhase phase)
	{
		return new Touch { fingerId = 0, position = new Vector2(x, y), phase = phase, tapCount = 1 };
	}

	[Fact]
	public void G14_TouchesPressTheButtonAndMoveThePad()
	{
		StandIn.Reset();
		StandIn.SetScreen(960, 640);
		MultiJoy joy = new GameObject("FixeStick").AddComponent<MultiJoy>();
		joy.Buttons = new[] { new JoyButton { ScreenAlign = AlignPoint.BottomRight, OffsetX = 10, OffsetY = 10 } };
		joy.Pads = new[] { new JoyPad { screenZone = TouchZone.Left } };
		StandIn.Frame();

		// The button's rectangle is 100 px wide, 10 px from the bottom-right corner.
		StandIn.SetTouches(Finger(900, 60, TouchPhase.Began));
		StandIn.Frame();
		Assert.Equal(Status.Pressed, joy.Buttons[0].status);
		StandIn.SetTouches(Finger(900, 60, TouchPhase.Ended));
		StandIn.Frame();
		Assert.Equal(Status.Released, joy.Buttons[0].status);

		// On the left half the pad centres under the finger; the stick's reach is (200 + 100) / 2 px.
		StandIn.SetTouches(Finger(200, 320, TouchPhase.Began));
		StandIn.Frame();
		StandIn.SetTouches(Finger(275, 395, TouchPhase.Moved));
		StandIn.Frame();
		Assert.Equal(Status.Pressed, joy.Pads[0].status);
		Assert.Equal(0.5f, joy.Pads[0].padValue.x, 3);
		Assert.Equal(0.5f, joy.Pads[0].padValue.y, 3);
		StandIn.SetTouches(Finger(400, 320, TouchPhase.Moved));
		StandIn.Frame();
		Assert.Equal(1f, joy.Pads[0].padValue.x, 3);
		StandIn.SetTouches(Finger(400, 320, TouchPhase.Ended));
		StandIn.Frame();
		Assert.Equal(Status.Released, joy.Pads[0].status);
	}

	[Fact]
	public void G13_ReplayPlaysTheRecordBackAndStopReturnsToPlay()
	{
		StandIn.Reset();
		Camera hud = new GameObject("MenuInGame").AddComponent<Camera>();
		GameObject ball = new GameObject("Ball");
		ReplayManager replay = ReplayManager.Instance;
		replay.RegisterObjectForRecord(ball);
		replay.Record();
		for (int z = 1; z <= 50; z++)
		{
			ball.transform.position = new Vector3(0, 1, z);
			StandIn.Frame();
		}
		replay.StopRecording();

		// 0.49 s before the end of a 1 s record of 50 frames is frame 25, where the ball stood at z 26.
		replay.Replay(0.49f, 1);
		Assert.Equal(26f, ball.transform.position.z, 3);
		Assert.False(hud.enabled);
		StandIn.Frame();
		Assert.Equal(27f, ball.transform.position.z, 3);

		replay.StopReplay();
		Assert.Equal(50f, ball.transform.position.z, 3);
		Assert.True(hud.enabled);
	}

	[Fact]
	public void G9_EachLevelChoosesItsShots()
	{
		StandIn.Reset();
		StandIn.Seed(8);
		GameObject oponent = new GameObject("Blue");
		GameObject red = new GameObject("Red");
		red.SetActive(false);
		PlayerIAMedium medium = red.AddComponent<PlayerIAMedium>();
		medium.Oponent = oponent;
		// Medium: against a player near the frontis it may go to two walls (or high, from the left), deep it may go low.
		oponent.transform.position = new Vector3(-3, 0, 8);
		Assert.Equal(new HashSet<HIT_TYPE> { HIT_TYPE.NORMAL, HIT_TYPE.TWO_SIDES }, Draw(medium));
		oponent.transform.position = new Vector3(-6, 0, 8);
		Assert.Equal(new HashSet<HIT_TYPE> { HIT_TYPE.NORMAL, HIT_TYPE.HIGH }, Draw(medium));
		oponent.transform.position = new Vector3(-6, 0, 30);
		Assert.Equal(new HashSet<HIT_TYPE> { HIT_TYPE.NORMAL, HIT_TYPE.LOW }, Draw(medium));
	}

	static HashSet<HIT_TYPE> Draw(PlayerIA ia)
	{
		var shots = new HashSet<HIT_TYPE>();
		for (int i = 0; i < 200; i++) shots.Add(ia.CalculateHitType());
		return shots;
	}

	[Fact]
	public void Rule_GameStatusPermutesModesAndTurns()
	{
		StandIn.Reset();
		GameStatus status = new GameObject("GameController").AddComponent<GameStatus>();
		StandIn.Frame();
		Assert.Equal(TEAM.BLUE, status.teamToHit);

		// Blue serves: the receiver (red) attacks next and blue defends; the bounce count restarts.
		status.ballBounces = 1;
		status.setPermuteAttackDefensePlayerMode();
		Assert.Equal(PLAYER_PLAY_MODE.ATTACK, status.redPlayerMode);
		Assert.Equal(PLAYER_PLAY_MODE.DEFENSE, status.bluePlayerMode);
		Assert.Equal(0, status.ballBounces);
		status.setPermuteAttackDefensePlayerMode();
		Assert.Equal(PLAYER_PLAY_MODE.DEFENSE, status.redPlayerMode);
		Assert.Equal(PLAYER_PLAY_MODE.ATTACK, status.bluePlayerMode);

		// The turn flips at the frontis and the kick counts for the team that now hits; a point resets both.
		status.setPermuteTeamToHit();
		Assert.Equal(TEAM.RED, status.teamToHit);
		Assert.Equal(1, status.redTeamKickCount);
		status.incrementBlueTeamPoints();
		Assert.Equal(TEAM.BLUE, status.teamToHit);
		Assert.Equal(0, status.redTeamKickCount);
	}

	[Fact]
	public void Rule_AccuracyThresholds()
	{
		StandIn.Reset();
		GameObject ball = new GameObject("Ball");
		GameObject player = new GameObject("Player");
		PlayerData data = player.AddComponent<PlayerData>();
		data.hand = HAND.RIGHT_HANDED;
		player.AddComponent<PlayerController>();
		player.AddComponent<PlayerPositionTracker>();
		player.AddComponent<SimpleHitController>();
		PlayerAccuracyCalculator accuracy = player.AddComponent<PlayerAccuracyCalculator>();

		// Standing, ball on the right hand: 0.3 skill + 2.8 (9 - z/4) / 9 + 2.33, less 0.5 off a good zone.
		ACCURACY At(int skill, float z, float ballX)
		{
			data.skill = skill;
			player.transform.position = new Vector3(-4, 0, z);
			ball.transform.position = new Vector3(ballX, 1, z);
			return accuracy.getActualAccuracy();
		}
		Assert.Equal(ACCURACY.NORMAL, At(4, 29, -5));
		Assert.Equal(ACCURACY.LOW, At(4, 31, -5));
		Assert.Equal(ACCURACY.HIGH, At(10, 14, -5));
		Assert.Equal(ACCURACY.NORMAL, At(10, 15.2f, -5));
		// The wrong hand costs 0.5.
		Assert.Equal(ACCURACY.NORMAL, At(10, 14, -3));
	}

	[Fact]
	public void G5_EachHitTypeFromItsButtonAndItsKey()
	{
		Match();
		Serve(0.5f);
		Game.Run(1.5f);
		PlayerData power = Human.GetComponent<PlayerData>();
		Rigidbody ball = Ball.GetComponent<Rigidbody>();
		StateCircleController circle = Human.GetComponentInChildren<StateCircleController>();
		Transform arrow = Human.transform.Find("DirectionArrow");
		foreach (object[] hit in new[] {
			new object[] { "buttonNormal", "HitNormal", 5.8f, 3f, 0f }, new object[] { "buttonHigh", "HitHigh", 6f, 6.5f, 0f },
			new object[] { "buttonLow", "HitLow", 3f, 1.3f, 0f }, new object[] { "buttonDouble", "HitTwoSides", 6f, 2.5f, 12f } })
			for (int key = 0; key < 2; key++)
			{
				Incoming(-6, 10);
				if (key == 0)
					Game.Press((string)hit[0]);
				else
					StandIn.SetAxis((string)hit[1], 1);
				for (int i = 0; i < 5 && Rally.ballState == BALL_STATE.FLIGHT_TO_PLAYER; i++)
					Game.Frame();
				Game.Release();
				StandIn.SetAxis((string)hit[1], 0);
				float vz = (float)hit[2] + power.power, t = 10 / vz;
				Assert.Equal(-vz, ball.velocity.z, 3);
				Assert.Equal(((float)hit[3] - 0.775f + 4.905f * t * t) / t, ball.velocity.y, 2);
				Assert.Equal((float)hit[4], ball.velocity.x, 2);
				Assert.Equal(StateCircleController.CIRCLE_HIT_STATE.GREEN, circle.circleState);
				// Turned in the player's frame (facing the frontis), the arrow points where the ball goes.
				Assert.Equal(-vz, (arrow.rotation * Vector3.forward).z / (arrow.rotation * Vector3.forward).y, 2);
				Game.Run(0.3f);
			}

		// Tight against the left wall, a bad-hit zone: the zone's penalty makes a high accuracy (green) normal.
		Incoming(-0.8f, 12);
		Game.Tap("buttonNormal");
		Assert.Equal(StateCircleController.CIRCLE_HIT_STATE.ORANGE, circle.circleState);
		Game.Run(0.3f);

		// Close to the left wall, a two-walls shot keeps its fixed sideways speed while the stick steers the swing.
		XForceCalculator sideways = Human.GetComponent<XForceCalculator>();
		Human.transform.position = new Vector3(-3, 0.075f, 8);
		sideways.needsToBeInitiated = true;
		Assert.Equal(8f, sideways.GetXForceForPlayerWithAxisXVelocityAndHittype(0, 6, 2.5f, HIT_TYPE.TWO_SIDES, 0));
		Assert.Equal(8f, sideways.GetXForceForPlayerWithAxisXVelocityAndHittype(1, 6, 2.5f, HIT_TYPE.TWO_SIDES, 0));
		// By the frontis on the right side line, the correction that keeps a shot inside comes to an end.
		Human.transform.position = new Vector3(-9.9f, 0.075f, 1.5f);
		sideways.ResetVelocity();
		Assert.True(System.Threading.Tasks.Task.Run(() => sideways.GetXForceForPlayerWithAxisXVelocityAndHittype(0, 6, 2.5f, HIT_TYPE.NORMAL, 0)).Wait(5000));

		// Far back, a low shot off the wrong hand rolls a LOW accuracy: a bad hit, and the point goes to red.
		Incoming(-6, 38, 0.5f);
		Game.Tap("buttonLow");
		Assert.Equal(StateCircleController.CIRCLE_HIT_STATE.RED, circle.circleState);
		Assert.Equal(BALL_STATE.INVALID, Rally.ballState);
		Assert.Equal(1, Rally.redTeamPoints);
	}

	[Fact]
	public void G3_TwoTapsOnTheBarServeAndTheComputerServesBack()
	{
		Match();
		Rigidbody ball = Ball.GetComponent<Rigidbody>();
		Game.Stick(1, 0);
		Serve(0.5f);
		Game.Stick(0, 0);
		// The marker stopped 138 px from the bar's top: a good serve at 19 m/s, 12 up, aimed by the stick.
		Assert.Equal(138f, GameObject.Find("ServiceBar").GetComponent<FirstServiceBar>().DistanceToTheTopOfTheBar, 0);
		Assert.Equal(ACCURACY.NORMAL, GameObject.Find("ServiceBar").GetComponent<FirstServiceBar>().GetAFirstServiceAccuracy());
		Assert.NotEqual(0f, (Human.transform.Find("DirectionArrow").rotation * Vector3.forward).x);
		Game.Run(1.2f);
		Assert.Equal(-19f, ball.velocity.z, 3);
		// Aimed right as far as the side line lets a ball of 20 m/s forward and 12 up.
		Assert.Equal(-1.0f, ball.velocity.x, 1);
		Assert.True(Ball.renderer.enabled);
		Assert.Equal(BALL_STATE.FLIGHT_TO_FRONTIS, Rally.ballState);
		Game.Run(2.2f);
		Assert.Equal(0, Rally.redTeamPoints + Rally.blueTeamPoints);

		// Once red has scored it serves: 1.1 s, then the serve's own 1.2 s, a good serve of 17 to 21 m/s.
		for (int i = 0; i < 1000 && Rally.redTeamPoints == 0; i++)
			Game.Frame();
		for (int i = 0; i < 400 && Rally.ballState != BALL_STATE.FLIGHT_TO_FRONTIS; i++)
			Game.Frame();
		Assert.Equal(PLAYER_PLAY_MODE.ATTACK, Rally.bluePlayerMode);
		Assert.InRange(-ball.velocity.z, 17f, 21f);
	}

	[Fact]
	public void G4_StickMovesFacesAndAnimatesThePlayer()
	{
		Match();
		Serve(0.5f);
		Game.Run(1.5f);
		Animator animator = Human.GetComponent<Animator>();
		float z = Human.transform.position.z;
		// Up runs to the frontis (-z) at 0.8 of the player's speed (8), facing it.
		Game.Stick(0, 1);
		Game.Run(0.5f);
		Assert.InRange(Human.transform.position.z, z - 3.2f, z - 3f);
		Assert.Equal(180f, Human.transform.eulerAngles.y, 1);
		Assert.True(animator.GetBool("MoveForward"));
		Game.Stick(-1, -1);
		Game.Run(0.5f);
		Assert.True(Human.transform.position.z > z - 3.2f);
		Assert.True(animator.GetBool("MoveBackward"));
		Game.Stick(0, 0);
		Game.Frame();
		Assert.Equal(Vector3.zero, Human.GetComponent<Rigidbody>().velocity);
		Assert.True(animator.GetBool("StayIdle"));
		Assert.Contains(Human.GetComponentsInChildren<AudioPlaying>(), a => a.audioSource.clip.name.StartsWith("ZAPATILLAS") && a.audioSource.isPlaying);
		// Held left, the player stops at the left wall (x = 0) and walks away from it again.
		Game.Stick(-1, 0);
		for (int i = 0; i < 200; i++)
		{
			Game.Frame();
			Assert.True(Human.transform.position.x <= 0);
		}
		Game.Stick(1, 0);
		Game.Run(0.5f);
		Assert.True(Human.transform.position.x < -2f);
	}

	// On a phone the fixed pad (bottom left) moves the player while a finger holds it dragged up, then right.
	[Fact]
	public void G14_AHeldDragOnThePadRunsThePlayerOnAPhone()
	{
		Match(d => Application.platform = RuntimePlatform.Android);
		Serve(0.5f);
		Game.Run(1.5f);
		Vector3 start = Human.transform.position;
		Game.FingerAt(150, 150);
		Game.FingerAt(150, 300);
		Game.Run(0.5f);
		Assert.True(Human.transform.position.z < start.z - 1.5f);
		Assert.InRange(Human.transform.eulerAngles.y, 175f, 185f);
		Game.FingerAt(300, 150);
		Game.Run(0.5f);
		Assert.True(Human.transform.position.x < start.x - 1.5f);
		Game.Lift();
	}

	[Fact]
	public void G6_TheFrontisGivesTheTurnAndMarksTheBounce()
	{
		Match();
		Serve(0.5f);
		for (int i = 0; i < 200 && Rally.ballState != BALL_STATE.FLIGHT_TO_PLAYER; i++)
			Game.Frame();
		Assert.Equal(TEAM.RED, Rally.teamToHit);
		Assert.Equal(1, Rally.redTeamKickCount);
		Assert.False(GameObject.Find("ShadowFrontis").renderer.enabled);
		Game.Frame();
		Transform mark = GameObject.Find("Mark").transform;
		Assert.True(mark.renderer.enabled);
		// Where the ball comes down to the floor: next to the mark, within a frame's flight.
		while (Ball.transform.position.y > 0.3f || Ball.GetComponent<Rigidbody>().velocity.y > 0)
			Game.Frame();
		Vector3 ball = Ball.transform.position;
		Assert.Equal(mark.position.x, ball.x, 1);
		Assert.InRange(ball.z - mark.position.z, -1.5f, 1.5f);
	}

	[Fact]
	public void Rule_SecondFloorBounceScoresForTheHitter()
	{
		Match();
		Serve(0.5f);
		for (int i = 0; i < 200 && Rally.ballState != BALL_STATE.FLIGHT_TO_PLAYER; i++)
			Game.Frame();
		GameObject floor = GameObject.Find("Floor");
		StandIn.Collision(Ball, floor, new Vector3(0, -5, 0));
		Assert.Equal(1, Rally.ballBounces);
		Assert.Equal(0, Rally.blueTeamPoints);
		StandIn.Collision(Ball, floor, new Vector3(0, -5, 0));
		Assert.Equal(1, Rally.blueTeamPoints);
		Assert.Equal(BALL_STATE.INVALID, Rally.ballState);
		Assert.Equal(TEAM.BLUE, Rally.teamToHit);
	}

	[Fact]
	public void Rule_ServeSpeedByAccuracyAndBar()
	{
		Match();
		SimpleHitController server = Human.GetComponent<SimpleHitController>();
		Rigidbody ball = Ball.GetComponent<Rigidbody>();
		foreach (float[] serve in new[] {
			new[] { 1f, 10, 21 }, new[] { 1f, 59, 21 }, new[] { 1f, 60, 20 }, new[] { 1f, 120, 19 }, new[] { 1f, 179, 18 },
			new[] { 1f, 190, 17 }, new[] { 1f, 230, 16 }, new[] { 1f, 270, 15 }, new[] { 0f, 120, 25 }, new[] { 2f, 120, 10 } })
		{
			ball.velocity = Vector3.zero;
			server.MakeFirstServiceWithAccuracy((ACCURACY)(int)serve[0], serve[1]);
			for (int i = 0; i < 100 && ball.velocity.z == 0; i++)
				Game.Frame();
			Assert.Equal(-serve[2], ball.velocity.z, 3);
		}
	}

	[Fact]
	public void G10_StaminaAndMovementTracking()
	{
		Match();
		Serve(0.5f);
		Game.Run(1.5f);
		PlayerData data = Human.GetComponent<PlayerData>();
		PlayerPositionTracker tracker = Human.GetComponent<PlayerPositionTracker>();
		// 6 endurance points of 8 over 70, and 25 for the rally, are capped at 130.
		Assert.Equal(130f, data.Stamina);
		Incoming(-6, 10);
		Game.Tap("buttonNormal");
		Assert.Equal(128f, data.Stamina);
		float walked = tracker.getTotalMetersWalkedInTheLastPoint();
		Game.Stick(0, 1);
		Game.Run(0.5f);
		Assert.True(tracker.getIsPlayerMoving());
		Assert.Equal(PLAYER_MOVEMENT_DIRECTION.FORWARD, tracker.getPlayerLastDirection());
		Assert.InRange(tracker.getTotalMetersWalkedInTheLastPoint(), walked + 3f, walked + 3.2f);
		// Five still checks of 0.25 s give back 5.
		Game.Stick(0, 0);
		Game.Run(1.6f);
		Assert.False(tracker.getIsPlayerMoving());
		Assert.Equal(130f, data.Stamina);
	}

	[Fact]
	public void G11_RearCameraFollowsPlayAndCelebratesTheWinner()
	{
		Match(d => d.pointsToWin = 1);
		Transform camera = GameObject.Find("CameraTrasera").transform;
		Assert.True(camera.gameObject.activeInHierarchy);
		Game.Run(3);
		// Behind the deepest player (red, z 26): 6.5 m further back, facing the frontis; the HUD's 2D camera is pixel perfect
		// (half the 720 px screen's height).
		Assert.InRange(camera.position.z, 32f, 33f);
		Assert.True((camera.rotation * Vector3.forward).z < -0.9f);
		Assert.Equal(360, GameObject.Find("MenuInGame/HUDCamera").GetComponent<Camera>().orthographicSize);
		// A quick second tap leaves the bar low: a fault, red's point and the match; the camera goes to red.
		Serve(0);
		Game.Run(7);
		Assert.Equal(GAME_STATE.ENDED, Controller.gameState);
		Vector3 winner = Controller.redPlayer.transform.position;
		Assert.True((winner + new Vector3(1, 1.5f, -1.5f) - camera.position).magnitude < 0.05f);
	}

	[Fact]
	public void G12_EffectsAndCrowdThroughTheAudioPool()
	{
		Match();
		Assert.Contains(GameObject.Find("CrowdSoundPosition").GetComponentsInChildren<AudioPlaying>(),
			a => a.audioSource.clip.name.StartsWith("PUBLICO") && a.audioSource.loop && a.audioSource.isPlaying);
		Serve(0.5f);
		Game.Run(1.2f);
		Assert.Contains(Human.GetComponentsInChildren<AudioPlaying>(), a => a.audioSource.clip.name.StartsWith("MANO"));
		// With the effects off, the frontis makes no sound.
		Settings.Instance.SoundEffectsAreOn = false;
		for (int i = 0; i < 200 && Rally.ballState != BALL_STATE.FLIGHT_TO_PLAYER; i++)
			Game.Frame();
		Assert.Empty(Ball.GetComponentsInChildren<AudioPlaying>());

		// Holding 0, then 9, the spectators applaud, then celebrate; meanwhile their sprites change.
		Transform crowd = GameObject.Find("CROWD").transform;
		HashSet<string> seen = new HashSet<string>();
		foreach (KeyCode key in new[] { KeyCode.Alpha0, KeyCode.Alpha9 })
		{
			Game.Key(key, true);
			for (int i = 0; i < 250; i++)
			{
				Game.Frame();
				foreach (Animation a in crowd.GetComponentsInChildren<Animation>())
					foreach (string clip in global::Match.CrowdClips)
						if (a.IsPlaying(clip))
							seen.Add(clip);
				foreach (SpriteRenderer sprite in crowd.GetComponentsInChildren<SpriteRenderer>())
					seen.Add(sprite.sprite.name);
			}
			Game.Key(key, false);
		}
		Assert.Contains(seen, n => n.StartsWith("applause"));
		Assert.Contains(seen, n => n.StartsWith("celebration"));
		Assert.Contains(seen, n => n.StartsWith("front_") && !n.EndsWith("0"));

		// A sound on an object that is then destroyed leaves the pool with it; a sound that ends by itself, stopped
		// with all the others, does not come back to the pool a second time when its end comes.
		Settings.Instance.SoundEffectsAreOn = true;
		AudioManager pool = AudioManager.Instance;
		GameObject shortLived = new GameObject("ShortLived");
		pool.playAudio(AUDIOS.BOTE1, 1, 10, false, false, shortLived);
		UnityEngine.Object.Destroy(shortLived);
		Game.Frame();
		pool.playAudio(AUDIOS.MANO1, 1, 10, false, true, null);
		pool.stopAllAudios();
		Game.Run(2.5f);
		List<AudioPlaying> playing = new List<AudioPlaying>();
		for (int i = 0; i < 20; i++)
			playing.Add(pool.playAudio(AUDIOS.PUBLICO1, 1, 10, true, false, null));
		Assert.All(playing, a => Assert.True(a && a.audioSource.isPlaying));
		Assert.Equal(20, new HashSet<AudioPlaying>(playing).Count);
	}

	[Fact]
	public void G9_InDoublesTheClosestPartnerAttacks()
	{
		// Every script starts before its first message, also those added during another's Start.
		Assert.DoesNotContain("Exception", Log.Of(() => Match(d => { d.redSecondPlayer = "BENGOETXEA"; d.blueSecondPlayer = "MERINO"; })));
		GameController game = Controller;
		Assert.Equal(TOURNAMENT_TYPE.DOUBLES, game.matchType);
		Assert.Same(game.redSecondPlayer, game.redPlayer.GetComponent<PlayerIA>().partner);
		Assert.Same(game.bluePlayer, game.blueSecondPlayer.GetComponent<PlayerIA>().partner);
		Assert.Same(game.redSecondPlayer, game.getClosestPlayerTotheBallByTeam(TEAM.RED, game.redSecondPlayer.transform.position));
		Assert.Same(game.redPlayer, game.getClosestPlayerTotheBallByTeam(TEAM.RED, game.redPlayer.transform.position));
		// The human serves; one of red's two returns it.
		Serve(0.5f);
		for (int i = 0; i < 300 && Rally.teamToHit != TEAM.RED; i++)
			Game.Frame();
		for (int i = 0; i < 300 && Rally.ballState == BALL_STATE.FLIGHT_TO_PLAYER; i++)
			Game.Frame();
		Assert.Equal(BALL_STATE.FLIGHT_TO_FRONTIS, Rally.ballState);
		Assert.Equal(PLAYER_PLAY_MODE.ATTACK, Rally.bluePlayerMode);
	}

	[Fact]
	public void G9_InDoublesTheDefenderGuardsDeepAndTheForwardNearTheFrontis()
	{
		Match(d => { d.redSecondPlayer = "BENGOETXEA"; d.blueSecondPlayer = "MERINO"; });
		// Red's first player is a defender: 2 m behind its defence point; the forward 5 m nearer the frontis.
		GameObject[] red = { Controller.redPlayer, Controller.redSecondPlayer };
		float[] shift = { 2, -5 };
		float Off(int p)
		{
			Vector3 point = red[p].GetComponent<PlayerIA>().GetDefenseAbsolutePoint(), at = red[p].transform.position;
			return Vector2.Distance(new Vector2(at.x, at.z), new Vector2(Mathf.Min(point.x, -0.01f), point.z + shift[p]));
		}
		// Red returns the serve (its hitter leaves its point), then both go to their points while blue's ball flies.
		Serve(0.5f);
		for (int i = 0; i < 400 && Rally.bluePlayerMode != PLAYER_PLAY_MODE.ATTACK; i++)
			Game.Frame();
		Assert.Equal(PLAYER_PLAY_MODE.DEFENSE, Rally.redPlayerMode);
		Assert.True(Off(0) > 2);
		for (int i = 0; i < 300 && (Rally.teamToHit == TEAM.RED || Off(0) >= 1.5f); i++)
			Game.Frame();
		Assert.Equal(TEAM.BLUE, Rally.teamToHit);
		Assert.True(Off(0) < 1.5f && Off(1) < 1.5f);
	}
}
