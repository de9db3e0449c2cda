// Stands in for the menu prefabs that the scripts load from Resources: the main menu variants, the
// pause, win, tutorial, pre-match tutorial and loading overlays, the tutorial pages and the menus'
// 3D player models, each with the objects and fields its scripts use.
using System;
using System.Collections.Generic;
using UnityEngine;
using static Game;

public static partial class Menus
{
	static void RegisterPrefabs()
	{
		StandIn.Prefab("prefabs/menu/principalmenu", () => PrincipalMenu(false));
		StandIn.Prefab("prefabs/menu/principalmenu2", () => PrincipalMenu(true));
		StandIn.Prefab("prefabs/menu/menupause", MenuPause);
		StandIn.Prefab("Prefabs/menu/winMenu", WinMenu);
		StandIn.Prefab("Prefabs/menu/tutorial", Tutorial);
		StandIn.Prefab("Prefabs/menu/TutorialLoading", () => Obj("TutorialLoading"));
		StandIn.Prefab("Prefabs/menu/ChargeImagePrefab", ChargeImage);
		StandIn.Prefab("Prefabs/menu/tutorialPrePartida", () =>
		{
			GameObject root = Obj("tutorialPrePartida");
			Page(1, root);
			Button<SkipButton>(root, "SkipButton");
			return root;
		});
		for (int i = 1; i <= 5; i++)
		{
			int number = i;
			StandIn.Prefab("Prefabs/Tutorial/" + number, () => Page(number, null));
		}
		foreach (string name in Enum.GetNames(typeof(PLAYER_NAMES)))
			StandIn.Prefab("Prefabs/MenuCharacters/" + name, () => MenuCharacter(name));
	}

	// The main menu: GUIButtons and the entries named as ConfirmSelection reads them. The variant shown
	// while a championship runs has both championship entries; its championship label is the new one's.
	static GameObject PrincipalMenu(bool championshipRunning)
	{
		GameObject root = Obj(championshipRunning ? "principalmenu2" : "principalmenu");
		GUIButtonsPrincipalMenu gui = Obj("GUIButtons", root).AddComponent<GUIButtonsPrincipalMenu>();
		List<Component> parts = championshipRunning
			? Row(root, new[] { typeof(PrincipalMenu2Buttons) }, "textLabel",
				new[] { "PARTIDO", "CAMPEONATO", "CAMPEONATO2", "TUTORIAL", "AJUSTES", "CREDITOS" }, gui, null,
				new[] { "machLabel", "newChampionshipLabel", "continueChampionshipLabel", "tutorialLabel", "settingsLabel", "creditsLabel" }, PrincipalPair)
			: Row(root, new[] { typeof(PrincipalMenuButtons) }, "textLabel",
				new[] { "PARTIDO", "CAMPEONATO", "TUTORIAL", "AJUSTES", "CREDITOS" }, gui, null,
				new[] { "machLabel", "championshipLabel", "tutorialLabel", "settingsLabel", "creditsLabel" }, PrincipalPair);
		if (championshipRunning)
			gui.championshipLabel = gui.newChampionshipLabel;
		parts.Add(gui);
		Link(parts);
		return root;
	}

	// The pause menu: the slide script on the root with its three buttons, the tutorial button a direct
	// child of the root, the score and name labels; the Continue label is never localized (authored text).
	static GameObject MenuPause()
	{
		GameObject root = Obj("menupause");
		MenuPause2Script slide = root.AddComponent<MenuPause2Script>();
		GuiMenuPauseScript gui = root.AddComponent<GuiMenuPauseScript>();
		BotonContinueMenuPause resume = Button<BotonContinueMenuPause>(root, "PauseContinue");
		resume.MenuPause = root;
		LabelOf(resume).text = ESP.GAME_PAUSED_CONTINUE.ToUpper();
		LabelOf(resume).Commit();
		slide.ContinueButton = resume.gameObject;
		slide.RestartButton = Button<BotonReiniciarPauseMenuScript>(root, "PauseRestart", "textLabel").gameObject;
		slide.MenuButton = Button<BotonSalirPauseMenuScript>(root, "PauseExit", "textLabel").gameObject;
		Button<BotonTutorialPauseMenuScript>(root, "PauseTutorial", "textLabel");
		Labels(gui, root, "gamePausedLabel", "puntuacionBlueScript", "puntuacionRedScript", "nameBlueScript", "nameRedScript",
			"nameBlue2Script", "nameRed2Script");
		return root;
	}

	// The win menu: win and lose backgrounds, next game / reselect / menu buttons, the result and name
	// labels, and the share dialog ("SocialFeedDialog") with its two share buttons and two hidden text
	// dialogs, whose buttons call the dialog's methods by name (tk2d targetObject / messageName).
	static GameObject WinMenu()
	{
		GameObject root = Obj("winMenu");
		WinMenuScript win = root.AddComponent<WinMenuScript>();
		GuiMenuWinScript gui = root.AddComponent<GuiMenuWinScript>();
		win.backgrownd_win = Sprite(Obj("BackgroundWin", root), "background").gameObject;
		win.backgrownd_lose = Sprite(Obj("BackgroundLose", root), "background").gameObject;
		win.nextGameButton = Button<BotonNextGameWinMenuScript>(root, "WinNextGame", "textLabel").gameObject;
		win.nextGameLabel = LabelOf(win.nextGameButton.transform);
		win.reselectionLabel = LabelOf(Button<BotonReselectionWinMenuScript>(root, "WinReselect", "textLabel"));
		win.menuLabel = LabelOf(Button<BotonMenuWinMenuScript>(root, "WinMenu", "text"));
		win.resultLabel = Label(root, "ResultLabel");
		Labels(gui, root, "puntuacionBlueScript", "puntuacionRedScript", "nameBlueScript", "nameRedScript", "nameBlue2Script", "nameRed2Script");

		GameObject dialog = Obj("SocialFeedDialog", root);
		SocialFeedDialogController social = dialog.AddComponent<SocialFeedDialogController>();
		Camera cam = Obj("ShareCamera", root).AddComponent<Camera>();
		social.facebookShareButton = Target(root, "ShareFacebook", dialog, "FacebookShareButtonPressed");
		social.shareTwitterButton = Target(root, "ShareTwitter", dialog, "TwitterShareButtonPressed");
		win.shareFacebookLabel = LabelOf(social.facebookShareButton.transform);
		win.shareTwitterLabel = LabelOf(social.shareTwitterButton.transform);
		social.feedDialogImage = Dialog<GuiTextController>(root, "FacebookFeed", dialog, cam, "PostToFacebbok", "cancellFeed");
		social.feedTwitterDialogImage = Dialog<GuiTwitterFeedController>(root, "TwitterFeed", dialog, cam, "postToTwitter", "cancellTwitterFeed");
		return root;
	}

	static T Dialog<T>(GameObject parent, string name, GameObject target, Camera cam, string post, string cancel) where T : Component
	{
		GameObject d = Obj(name, parent);
		T c = d.AddComponent<T>();
		Set(c, "cam", cam);
		Set(c, "shareFacebookLabel", Label(d, name + "Label"));
		foreach (string marker in new[] { "referenceTextPosition", "referenceTextFinishWidthPosition", "referenceTextFinishHeightPosition" })
			Set(c, marker, Obj(marker, d));
		Target(d, name + "Post", target, post);
		Target(d, name + "Cancel", target, cancel);
		d.SetActive(false);
		return c;
	}

	// A plain tk2d button that sends message to target's scripts when pressed.
	static GameObject Target(GameObject parent, string name, GameObject target, string message)
	{
		tk2dButton b = Button<tk2dButton>(parent, name);
		b.targetObject = target;
		b.messageName = message;
		return b.gameObject;
	}

	// The loading screen: its root keeps the prefab's name (the match destroys "ChargeImagePrefab(Clone)").
	static GameObject ChargeImage()
	{
		GameObject root = Obj("ChargeImagePrefab");
		ChargeImageController charge = root.AddComponent<ChargeImageController>();
		charge.advice = Label(root, "Advice");
		charge.loading = Label(root, "Loading");
		Labels(root.AddComponent<FrontonChargeScreenTextLabelController>(), root,
			"frontonName", "LevelName", "player1Name", "player2Name", "player3Name", "player4Name");
		return root;
	}

	// A menu model: animated (layer 1, "isIdle"), its body renderer takes the team's shirt.
	static GameObject MenuCharacter(string name)
	{
		GameObject model = Obj(name);
		model.AddComponent<Animator>();
		model.AddComponent<AnimateMenuCharacter>();
		Renderer body = Obj(name + "_Body", model).AddComponent<Renderer>();
		body.materials = new[] { new Material { name = name + "_Body (Instance)" } };
		return model;
	}

	// Text meshes named after the fields they are handed in.
	static void Labels(Component script, GameObject parent, params string[] fields)
	{
		foreach (string field in fields)
			Set(script, field, Label(parent, field));
	}
}
