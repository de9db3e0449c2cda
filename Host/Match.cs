// Stands in for the "SceneDynamic" scene and the match assets of Resources (the editor's scene and prefab
// data): just the objects the match scripts find by name or are handed in serialized fields, with scene values.
using System;
using System.Reflection;
using UnityEngine;
using static Game;

public static class Match
{
	// Each player's stats as the character prefabs hold them: position, hand, company, skill, speed, endurance, power.
	static readonly object[][] Stats = {
		new object[] { PLAYER_NAMES.ALBISU, PLAYER_POSITION.DEFENDER, HAND.RIGHT_HANDED, COMPANY.ASPE, 7, 6, 8, 7 },
		new object[] { PLAYER_NAMES.BARRIOLA, PLAYER_POSITION.DEFENDER, HAND.RIGHT_HANDED, COMPANY.ASEGARCE, 8, 6, 7, 8 },
		new object[] { PLAYER_NAMES.BENGOETXEA, PLAYER_POSITION.FORWARD, HAND.RIGHT_HANDED, COMPANY.ASPE, 9, 7, 8, 7 },
		new object[] { PLAYER_NAMES.BEROIZ, PLAYER_POSITION.FORWARD, HAND.LEFT_HANDED, COMPANY.ASEGARCE, 7, 8, 6, 6 },
		new object[] { PLAYER_NAMES.IRUJO, PLAYER_POSITION.FORWARD, HAND.RIGHT_HANDED, COMPANY.ASPE, 9, 8, 8, 9 },
		new object[] { PLAYER_NAMES.JAUNARENA, PLAYER_POSITION.DEFENDER, HAND.RIGHT_HANDED, COMPANY.ASPE, 6, 6, 9, 8 },
		new object[] { PLAYER_NAMES.MERINO, PLAYER_POSITION.DEFENDER, HAND.LEFT_HANDED, COMPANY.ASEGARCE, 7, 7, 7, 7 },
		new object[] { PLAYER_NAMES.OLAIZOLA, PLAYER_POSITION.FORWARD, HAND.RIGHT_HANDED, COMPANY.ASEGARCE, 9, 9, 7, 8 },
		new object[] { PLAYER_NAMES.URRUTIKOETXEA, PLAYER_POSITION.FORWARD, HAND.RIGHT_HANDED, COMPANY.ASPE, 8, 9, 6, 6 },
		new object[] { PLAYER_NAMES.XALA, PLAYER_POSITION.DEFENDER, HAND.RIGHT_HANDED, COMPANY.ASEGARCE, 8, 7, 8, 9 },
	};

	public static void Register()
	{
		foreach (object[] s in Stats)
		{
			StandIn.Prefab("Prefabs/Characters/" + Name(s), () => Player(s));
			foreach (TEAM team in Enum.GetValues(typeof(TEAM)))
				Asset("CharacterModels/" + s[0] + "/textures/body/" + s[0] + "_Body_" + team + "_DIF", new Texture2D(1, 1));
		}
		StandIn.Prefab("Prefabs/Audio/Audio", () =>
		{
			GameObject go = new GameObject("Audio");
			go.AddComponent<AudioSource>();
			go.AddComponent<AudioPlaying>();
			return go;
		});
		foreach (AUDIOS a in Enum.GetValues(typeof(AUDIOS)))
			Asset("Audio/" + a, new AudioClip { length = a == AUDIOS.MUSICAINTRO ? 120f : 2f });
		foreach (string court in Enum.GetNames(typeof(FRONTON_NAMES)))
		{
			StandIn.Prefab("Prefabs/Frontones/" + court, () => Court(court));
			for (int i = 0; i < 2; i++)
			{
				Asset("Lightmaps/" + court + "/LightmapFar-" + i, new Texture2D(1, 1));
				Asset("Lightmaps/" + court + "/LightmapNear-" + i, new Texture2D(1, 1));
			}
		}
		foreach (string crowd in Enum.GetNames(typeof(CrowdAnimator).GetNestedType("CROWD", BindingFlags.NonPublic)))
			for (int i = 0; i < 3; i++)
			{
				Asset("2dGraphics/Gameplay/Crowd/" + crowd + "/front_" + crowd + i, new Sprite());
				Asset("2dGraphics/Gameplay/Crowd/" + crowd + "/rear_" + crowd + i, new Sprite());
			}
		StandIn.Prefab("Prefabs/Data/GameLoaderData", () =>
		{
			GameLoaderData data = Obj("GameLoaderData").AddComponent<GameLoaderData>();
			data.frontonName = "BILBAO";
			data.pointsToWin = 5;
			data.isIA = TEAM.RED;
			data.redPlayer = "ALBISU";
			data.bluePlayer = "IRUJO";
			return data.gameObject;
		});
		StandIn.Prefab("Prefabs/Banners/CheckBannersVersion", () => Obj("CheckBannersVersion").AddComponent<CheckBannersVersion>().gameObject);
		StandIn.Prefab("Prefabs/props/TournamentWinObjects", () =>
		{
			GameObject root = Obj("TournamentWinObjects");
			Obj("player1Trophy", root).AddComponent<Renderer>();
			Obj("player2Trophy", root).AddComponent<Renderer>();
			return root;
		});
		// The banner list's host is no real one: it points at this machine.
		StandIn.HostRedirects.TryAdd("adverts.example", "127.0.0.1:9");
		StandIn.RegisterScene("SceneDynamic", Scene);
	}

	static void Asset(string path, UnityEngine.Object asset)
	{
		asset.name = path.Substring(path.LastIndexOf('/') + 1);
		StandIn.RegisterResource(path, asset);
	}

	static T With<T>(GameObject go) where T : Component
	{
		return go.AddComponent<T>();
	}

	static tk2dTextMesh Text(GameObject parent, string name, string text = "")
	{
		tk2dTextMesh mesh = Obj(name, parent).AddComponent<tk2dTextMesh>();
		mesh.text = text;
		return mesh;
	}

	static string Name(object[] s)
	{
		string n = s[0].ToString();
		return n[0] + n.Substring(1).ToLowerInvariant();
	}

	// A character: its scripts, body, model (mesh named after the player, the trophy bone), state circle,
	// direction arrow and the ball-reach detector (its x scale is the reach's diameter).
	static GameObject Player(object[] s)
	{
		GameObject go = new GameObject(Name(s));
		PlayerData data = go.AddComponent<PlayerData>();
		data.position = (PLAYER_POSITION)s[1];
		data.hand = (HAND)s[2];
		data.company = (COMPANY)s[3];
		data.skill = (int)s[4];
		data.speed = (int)s[5];
		data.endurance = (int)s[6];
		data.power = (int)s[7];
		go.AddComponent<Rigidbody>().useGravity = false;
		go.AddComponent<Collider>();
		// The controller's hit layer rests in its idle state between swings.
		go.AddComponent<Animator>().Play("HitLayer.Any state", 1);
		go.AddComponent<PlayerController>();
		go.AddComponent<PlayerInputController>();
		go.AddComponent<SimpleHitController>();
		go.AddComponent<PlayerPositionTracker>();
		go.AddComponent<PlayerAccuracyCalculator>();
		GameObject model = Obj("Model", go);
		Renderer body = With<Renderer>(Obj(s[0].ToString(), model));
		body.materials = new[] { new Material { name = s[0] + "_Body (Instance)" } };
		Obj("HumanRArmDigit43", model, 0.4f, 1.2f);
		With<Renderer>(Obj("StateCircle", go)).gameObject.AddComponent<StateCircleController>();
		With<Renderer>(Obj("DirectionArrow", go)).gameObject.AddComponent<DirectionArrowController>();
		GameObject reach = Obj("BallRadius", go, 0, 1f);
		reach.transform.localScale = new Vector3(3f, 3f, 3f);
		reach.AddComponent<Collider>();
		reach.AddComponent<BallActionRadiusDetector>();
		return go;
	}

	// A box of the court: centre and size, its layer; the frontis face is z = 0, the left wall x = 0, the floor y = 0.
	static void Box(GameObject court, string name, string layer, float x, float y, float z, float sx, float sy, float sz)
	{
		GameObject go = Obj(name, court, x, y, z);
		go.transform.localScale = new Vector3(sx, sy, sz);
		go.layer = LayerMask.NameToLayer(layer);
		go.AddComponent<BoxCollider>();
	}

	static GameObject Court(string name)
	{
		GameObject court = Obj(name);
		Box(court, "Frontis", "FrontisLayer", -5, 6, -1, 12, 12, 2);
		Box(court, "LeftWall", "LeftWallLayer", 1, 6, 20, 2, 12, 44);
		Box(court, "Floor", "FloorLayer", -6, -1, 20, 30, 2, 60);
		Box(court, "Chapa", "FaultLayer", -5, 0.4f, 0.3f, 12, 0.8f, 0.6f);
		Box(court, "FrontisOut", "FaultLayer", -5, 15, 0, 12, 10, 4);
		Box(court, "RightOut", "FaultLayer", -17, 10, 20, 13, 30, 60);
		Box(court, "BackOut", "FaultLayer", -6, 10, 47, 30, 30, 10);
		Box(court, "FloorStone", "StoneSoundLayer", -5, 0, 20, 10.5f, 0.3f, 42);
		// Where a hit is awkward: tight against the left wall and against the back.
		Box(court, "BadHitZoneWall", "BadHitZoneLayer", -0.5f, 1, 21, 1, 2, 42);
		Box(court, "BadHitZoneBack", "BadHitZoneLayer", -5, 1, 41.5f, 10.5f, 2, 1);
		// The sponsors' banner mesh: ShowAdvert puts each downloaded banner on the material named by its key.
		Renderer banners = Obj("Banners", court).AddComponent<Renderer>();
		banners.materials = new[] { new Material { name = "TOP_BANNER" }, new Material { name = "LEFT_BANNER" }, new Material { name = "BOTTOM_BANNER" } };
		banners.gameObject.AddComponent<ShowAdvert>();
		GameObject zones = Obj("Hit_Zones", court);
		for (int i = 0; i < 10; i++)
			Obj("Zone" + i, zones, -5, 0, 4 * i);
		foreach (object[] p in new[] {
			new object[] { "FrontisRight", -10f, 5f, 0f }, new object[] { "FrontisMid", -5f, 3f, 0f },
			new object[] { "FrontisTop", -5f, 6.5f, 0f }, new object[] { "FrontisBot", -5f, 1.3f, 0f },
			new object[] { "FrontisTwoSides", -2f, 2.5f, 0f }, new object[] { "FloorLeft", -0.5f, 0f, 20f },
			new object[] { "FloorRight", -10f, 0f, 20f }, new object[] { "TwoSidesCenter", 2f, 2f, 0f },
			new object[] { "TwoSidesMin", 0f, 0f, 6f }, new object[] { "TwoSidesMax", 0.5f, 0f, 0f },
			new object[] { "ServiceZone", -7.312083f, 0.07517081f, 15f }, new object[] { "Front_zone", -5f, 0f, 14f } })
			Obj((string)p[0], court, (float)p[1], (float)p[2], (float)p[3]);
		return court;
	}

	// ---- The match scene ----

	static void Scene()
	{
		GameObject ball = Obj("Ball", null, -8.138254f, 0.07517081f, 17.85663f);
		ball.layer = LayerMask.NameToLayer("BallLayer");
		ball.AddComponent<Renderer>();
		ball.AddComponent<Rigidbody>();
		ball.AddComponent<Collider>();
		GameObject hitZone = Obj("HitZoneCollider", null, -5, 1, 20);
		hitZone.transform.localScale = new Vector3(3, 1, 1);
		GameObject box = Obj("HitZone", hitZone);
		box.layer = LayerMask.NameToLayer("PrepareHitLayer");
		box.AddComponent<BoxCollider>();
		BallBehaviours behaviours = ball.AddComponent<BallBehaviours>();
		behaviours.FLOOR_LEVEL_Y = 0.07517081f;
		behaviours.HitZoneCollider = hitZone;
		foreach (string mark in new[] { "Mark", "Mark2", "ShadowFloor", "ShadowFrontis" })
			Obj(mark).AddComponent<Renderer>();

		GameObject rear = Obj("CameraTrasera", null, -5, 4, 40);
		rear.transform.rotation = Quaternion.Euler(15, 180, 0);
		rear.AddComponent<Camera>();
		CameraFocusSystem focus = rear.AddComponent<CameraFocusSystem>();
		focus.MAX_Z_DISTANCE_BACK = 38;
		focus.MAX_CAMERA_LEFT_DISTANCE = -1;
		focus.CAMERA_UP_DISTANCE = 4;
		GameObject intro = Obj("IntroCameraObjects");
		GameObject introCamera = Obj("CameraIntro", intro, -12, 6, 35);
		introCamera.AddComponent<Camera>();
		introCamera.AddComponent<CameraIntroController>();
		iTweenPath.Register("IntroPath", new[] { new Vector3(-12, 6, 35), new Vector3(-10, 4, 20), new Vector3(-8, 3, 10) });
		iTweenPath.Register("UpPath", new[] { new Vector3(-8, 3, 10), new Vector3(-6, 10, 25), new Vector3(-5, 12, 40) });
		Obj("MidFronton", null, -5, 2, 5);
		Obj("CrowdSoundPosition", null, -14, 3, 20);
		GameObject crowd = Obj("CROWD", null, -14, 0, 20);
		for (int i = 0; i < 3; i++)
			Spectator(crowd, i);

		GameObject hud = Obj("MenuInGame");
		// The HUD's own 2D camera.
		Camera hudCamera = Obj("HUDCamera", hud).AddComponent<Camera>();
		hudCamera.orthographic = true;
		hudCamera.gameObject.AddComponent<PixelPerfectCamera>();
		FirstServiceBar bar = Obj("ServiceBar", hud).AddComponent<FirstServiceBar>();
		bar.marker = With<Renderer>(Obj("ServiceBarMarker", bar.gameObject)).transform;
		GuiMenuInGameScript score = Obj("GUI_scorebar", hud).AddComponent<GuiMenuInGameScript>();
		score.puntuacionBlueScript = Text(score.gameObject, "puntuacionBlue");
		score.puntuacionRedScript = Text(score.gameObject, "puntuacionRed");
		MenuInGameTextButtonsController labels = hud.AddComponent<MenuInGameTextButtonsController>();
		labels.middleButton = HitButton(hud, "buttonNormal");
		labels.hightButton = HitButton(hud, "buttonHigh");
		labels.lowButton = HitButton(hud, "buttonLow");
		labels.twoSidesButton = HitButton(hud, "buttonDouble");
		GameObject pause = Obj("pauseButton", hud);
		pause.AddComponent<BoxCollider>();
		pause.AddComponent<BotonPauseScript>();
		PointsMovementScript points = Obj("PointsIndicator", hud).AddComponent<PointsMovementScript>();
		points.bluePoints = Text(points.gameObject, "bluePoints");
		points.dash = Text(points.gameObject, "dash", "-").gameObject;
		points.redPoints = Text(points.gameObject, "redPoints");
		MultiJoy stick = Obj("FixeStick").AddComponent<MultiJoy>();
		stick.Pads = new[] { new JoyPad { isFixedPosition = true, ScreenAlign = AlignPoint.BottomLeft } };

		GameObject controller = Obj("GameController");
		controller.AddComponent<GameStatus>();
		GameController game = controller.AddComponent<GameController>();
		game.ball = ball;
		game.pointsIndicator = points.gameObject;
		game.gameRestartDelay = 0.5f;
	}

	// The clips that scriptCrowd plays.
	public static readonly string[] CrowdClips = { "applause", "applause2", "celebration", "celebration2", "celebration3", "idle" };

	// A spectator: front and rear sprites that CrowdAnimator flips, and the clips scriptCrowd plays on its Animation.
	static void Spectator(GameObject crowd, int i)
	{
		GameObject go = Obj("Spectator" + i, crowd, 0, 0, 4 * (i - 1));
		go.AddComponent<CrowdAnimator>();
		With<SpriteRenderer>(Obj("spriteFront", go));
		With<SpriteRenderer>(Obj("spriteRear", go));
		Animation animation = go.AddComponent<Animation>();
		foreach (string clip in CrowdClips)
			animation.AddClip(new AnimationClip { length = 2f }, clip);
		go.AddComponent<scriptCrowd>();
	}

	static tk2dTextMesh HitButton(GameObject hud, string name)
	{
		GameObject button = Obj(name, hud);
		button.AddComponent<BoxCollider>();
		button.AddComponent<ButtonInputController>();
		return Text(button, name + "Label");
	}
}
