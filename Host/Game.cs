// Does Unity's part for the game: sets the device up (data folder, screen, layers, build order),
// registers the scenes and assets, runs frames at the fixed step and passes the player's input.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

public static class Game
{
	// Build order: the splash first, SceneDynamic at 2 (GlobalConstants.GAME_SCENE_LEVEL, which MainMenuMusicLoader
	// tests), then the rest of GlobalConstants' scene names and the scenes of the old selection screen and in-game menus.
	public static readonly string[] Scenes = {
		"splashDallaRia", "principalMenu", "SceneDynamic", "splashPulsar", "splash", "Tutorial",
		"SettingsMenu", "Credits", "gameSetUpMenu", "gameSetUpMenu2", "selectIndividualPlayerMachMode",
		"selectIndividualPlayerChampionshipMode", "selectCouplePlayerMachMode",
		"selectCouplePlayerChampionshipMode", "ChampionshipScene", "setUpFronton", "menuSeleccion", "oldGameMenus"
	};

	public static void Start(string dataPath)
	{
		StandIn.Reset();
		held = null;
		touches.Clear();
		StandIn.PersistentDataPath = dataPath ?? Path.Combine(
			Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".pelota");
		StandIn.SetScreen(1280, 720);
		StandIn.SetLayers("Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "",
			"BallLayer", "FaultLayer", "FloorLayer", "FrontisLayer", "LeftWallLayer",
			"MetalSoundLayer", "SoftSoundLayer", "StoneSoundLayer", "WoodSoundLayer", "PrepareHitLayer", "BadHitZoneLayer");
		StandIn.SetBuildScenes(Scenes);
		Menus.Register();
		Match.Register();
		ChampionshipScene.Register();
		OldMenus.Register();
		Application.LoadLevel(0);
		Frame();
	}

	// A scene or prefab object, under parent at a local position.
	public static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	// The touches of the next frame: the one-frame fingers of taps and swipes, and the finger held down.
	static readonly List<Touch> touches = new List<Touch>();
	static Touch? held;

	public static void Frame()
	{
		if (held != null)
			touches.Add(held.Value);
		StandIn.SetTouches(touches.ToArray());
		touches.Clear();
		StandIn.Frame();
		Contacts.Check();
		if (held != null)
			held = held.Value.phase == TouchPhase.Ended ? (Touch?)null : Stay(held.Value, held.Value.position, TouchPhase.Stationary);
	}

	static Touch Stay(Touch finger, Vector2 position, TouchPhase phase)
	{
		finger.deltaPosition = position - finger.position;
		finger.position = position;
		finger.phase = phase;
		return finger;
	}

	// A finger (id 1) goes down at a screen point, or moves there while down, and stays down across frames.
	public static void FingerAt(float x, float y)
	{
		Vector2 p = new Vector2(x, y);
		held = held == null ? new Touch { fingerId = 1, position = p, phase = TouchPhase.Began, tapCount = 1 }
			: Stay(held.Value, p, TouchPhase.Moved);
		Frame();
	}

	// The held finger lifts.
	public static void Lift()
	{
		if (held == null)
			return;
		held = Stay(held.Value, held.Value.position, TouchPhase.Ended);
		Frame();
	}

	public static void Run(float seconds)
	{
		for (float t = 0; t < seconds - 1e-4f; t += StandIn.FrameStep)
			Frame();
	}

	// The pointer goes down on an active object found by name or path.
	public static void Press(string name)
	{
		GameObject target = GameObject.Find(name);
		if (target == null)
			throw new ArgumentException("no active object named " + name);
		StandIn.Press(target);
	}

	public static void Release()
	{
		StandIn.Release();
	}

	public static void Tap(string name)
	{
		Press(name);
		Frame();
		Release();
		Frame();
	}

	// A key goes down, or up (held until changed).
	public static void Key(KeyCode key, bool down)
	{
		StandIn.SetKey(key, down);
	}

	public static void KeyPress(KeyCode key)
	{
		Key(key, true);
		Frame();
		Key(key, false);
		Frame();
	}

	// A finger goes down at a screen point and lifts there.
	public static void Touch(float x, float y)
	{
		Swipe(x, y, x, y);
	}

	// A finger goes down at (x1, y1), moves to (x2, y2) and lifts there: one frame each.
	public static void Swipe(float x1, float y1, float x2, float y2)
	{
		Finger(x1, y1, TouchPhase.Began, 1);
		if (x1 != x2 || y1 != y2)
			Finger(x2, y2, TouchPhase.Moved, 1);
		Finger(x2, y2, TouchPhase.Ended, 1);
	}

	private static void Finger(float x, float y, TouchPhase phase, int taps)
	{
		touches.Add(new Touch { fingerId = 0, position = new Vector2(x, y), phase = phase, tapCount = taps });
		Frame();
	}

	// A virtual button of the Input Manager (HitNormal, HitHigh, HitLow, HitTwoSides) goes down and up.
	public static void Button(string name)
	{
		StandIn.SetAxis(name, 1);
		Frame();
		StandIn.SetAxis(name, 0);
		Frame();
	}

	// The stick (the keyboard axes of the human player, number 2), held until changed.
	public static void Stick(float x, float y)
	{
		StandIn.SetAxis("Horizontal2", x);
		StandIn.SetAxis("Vertical2", y);
	}

	// The loaded scene, then the committed text of every active text mesh; in a match also the ball, each player
	// (position, facing, hit-quality circle, direction arrow), the camera, the spectators' sprite and clip and the
	// texture on each of the court's banner materials.
	public static string ScreenText()
	{
		StringBuilder s = new StringBuilder("[" + Application.loadedLevelName + "]\n");
		foreach (tk2dTextMesh mesh in UnityEngine.Object.FindObjectsOfType(typeof(tk2dTextMesh)))
			if (mesh.gameObject.activeInHierarchy && !string.IsNullOrEmpty(mesh.committedText))
				s.Append(mesh.gameObject.name).Append(": ").Append(mesh.committedText).Append('\n');
		GameObject ball = GameObject.Find("Ball");
		if (ball != null)
			s.Append("Ball at ").Append(ball.transform.position).Append('\n');
		foreach (PlayerController player in UnityEngine.Object.FindObjectsOfType(typeof(PlayerController)))
		{
			StateCircleController circle = player.GetComponentInChildren<StateCircleController>();
			s.Append("Player ").Append(player.name).Append(" at ").Append(player.transform.position).Append(" facing ")
				.Append(player.transform.eulerAngles.y.ToString("0")).Append(", arrow to ")
				.Append(player.transform.Find("DirectionArrow").rotation * Vector3.forward)
				.Append(circle == null ? "" : ", circle " + circle.circleState).Append('\n');
		}
		GameController game = (GameController)UnityEngine.Object.FindObjectOfType(typeof(GameController));
		Camera camera = game == null ? null : game.currentCamera;
		if (camera != null)
			s.Append("Camera ").Append(camera.name).Append(" at ").Append(camera.transform.position).Append(" to ")
				.Append(camera.transform.rotation * Vector3.forward).Append('\n');
		foreach (CrowdAnimator spectator in UnityEngine.Object.FindObjectsOfType(typeof(CrowdAnimator)))
		{
			Sprite sprite = spectator.transform.Find("spriteFront").GetComponent<SpriteRenderer>().sprite;
			s.Append(spectator.name).Append(": ").Append(sprite == null ? "no sprite" : sprite.name)
				.Append(", ").Append(Array.Find(Match.CrowdClips, spectator.GetComponent<Animation>().IsPlaying) ?? "still").Append('\n');
		}
		GameObject banners = GameObject.Find("Banners");
		if (banners != null)
			foreach (Material m in banners.renderer.materials)
				s.Append("Banner ").Append(m.name).Append(": ").Append(m.mainTexture == null ? "none"
					: ("texture " + m.mainTexture.name).Trim() + " " + m.mainTexture.width + "x" + m.mainTexture.height).Append('\n');
		return s.ToString();
	}
}
