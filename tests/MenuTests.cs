// The menu jobs (M1-M16) through Host's scenes: the player's taps, keys and swipes from each job's start.
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test gets its own instance of this class, so the directory below is created per test and
/// Dispose removes it when that test ends.
/// </summary>
public class MenuTests : IDisposable
{
	/// <summary>
	/// Game.Start is pointed at this uniquely named folder, so files the game writes, such as
	/// SettingsData.xml in M4, land here rather than in another test's folder.
	/// </summary>
	readonly string dir = Directory.CreateTempSubdirectory("menus-").FullName;

	public void Dispose()
	{
		// The recursive flag is needed because the folder holds whatever the game wrote; deleting
		// a non-empty folder without it throws.
		Directory.Delete(dir, true);
	}

	// From the splash, which times out into the main menu.
	void Menu()
	{
		// Every call restarts the game on the same folder, so a test that calls Menu twice, as M1
		// and M9 do, keeps what the first run saved.
		Game.Start(dir);
		// 3.1 s lets the splash time out by itself; the assertion makes sure later taps land on
		// the main menu's buttons.
		Game.Run(3.1f);
		Assert.Equal("principalMenu", Application.loadedLevelName);
	}

	/// <summary>
	/// Names are tapped in the given order, because a tap can open the next screen whose buttons
	/// the following names refer to.
	/// </summary>
	static void Taps(params string[] names)
	{
		foreach (string name in names)
			Game.Tap(name);
	}

	static GameLoaderData Data
	{
		// GameObject.Find returns null when no object has this name, so reading Data before any
		// menu or test has created the loader object throws a NullReferenceException.
		get { return GameObject.Find("GameLoaderData").GetComponent<GameLoaderData>(); }
	}

	static string Sprite(string name)
	{
		// The current sprite's name shows which state a button is drawn in, for example botonRojo
		// for the selected language and botonNegro for the others in M4.
		return GameObject.Find(name).GetComponent<tk2dSprite>().CurrentSprite.name;
	}

	static string Font(string label)
	{
		// The font tells a selected label from an unselected one: the tests expect 75 bolddata on
		// the chosen entry and 65 mediumdata on the rest.
		return GameObject.Find(label).GetComponent<tk2dTextMesh>().font.name;
	}

	static bool Until(Func<bool> done, float seconds)
	{
		// One frame is advanced per StandIn.FrameStep until the condition holds or the time is
		// used up; with seconds at 0 no frame runs and the condition is only checked.
		for (float t = 0; t < seconds && !done(); t += StandIn.FrameStep)
			Game.Frame();
		// The condition is checked once more after the loop, so a state reached on the last frame
		// still counts as success.
		return done();
	}

	// A singles match reached through the menus by a player who has seen the pre-match tutorial,
	// played to points (the menus offer 5 at least: fewer keeps the test short).
	GameStatus MatchFromMenus(int points)
	{
		Menu();
		// Set before the court screen's Next, so this match goes straight to loading; M9 shows
		// that without it the first match opens the pre-match tutorial.
		PlayerPrefs.SetInt("isFirstGame", 3);
		// PARTIDO opens the match set-up, and the two Nexts keep its defaults and the first player
		// shown.
		Taps("PARTIDO", "Next", "Next");
		// The opponent screen is given half a second before its Next; M7 and M8 wait the same time
		// after changing screens.
		Game.Run(0.5f);
		Game.Tap("Next");
		// Written straight into the loader object after the set-up screen, so values below the
		// menus' smallest choice of 5 still reach the match.
		Data.pointsToWin = points;
		Game.Tap("Next");
		// 1.1 s covers the loading screen, which M9 shows takes 0.5 s plus 0.6 s to reach
		// SceneDynamic.
		Game.Run(1.1f);
		return GameObject.Find("GameController").GetComponent<GameStatus>();
	}

	// The intro skipped by a hit press, then the human's serve; the computer's return is let bounce twice.
	static void ServeAndLoseAPoint(GameStatus status)
	{
		// The red score is read first so the wait is relative and still works after a restart or a
		// second match in M16.
		int red = status.redTeamPoints;
		// 2.5 s passes the two seconds before a hit press can end the intro; the taps then follow
		// the same order as SkipAndServe in MatchTests.
		Game.Run(2.5f);
		Game.Tap("buttonNormal");
		Game.Tap("buttonNormal");
		Game.Run(0.5f);
		Game.Tap("buttonNormal");
		Assert.True(Until(() => status.redTeamPoints > red, 20));
	}

	static JoyPad Stick
	{
		// M15 checks this first pad's visibility to see the on-screen stick hidden while paused
		// and shown again on resume.
		get { return GameObject.Find("FixeStick").GetComponent<MultiJoy>().Pads[0]; }
	}

	[Fact]
	public void M1_SplashOpensTheMainMenuOnATapOrAfterItsTime()
	{
		Game.Start(dir);
		// Escape on the splash must not leave it: the level is still the splash afterwards.
		Game.KeyPress(KeyCode.Escape);
		Assert.Equal("splashDallaRia", Application.loadedLevelName);
		// The tap path opens the menu at once; Menu() below then checks the timeout path from a
		// fresh start.
		Game.Tap("SplashButton");
		Assert.Equal("principalMenu", Application.loadedLevelName);
		Menu();
		Assert.Contains("AJUSTESLabel: AJUSTES", Game.ScreenText());
	}

	[Fact]
	public void M3_MainMenuEntriesLoadTheirScenesAndANewChampionshipResetsTheRunningOne()
	{
		Menu();
		// Press without release, then one frame, checks the pressed look: the selected sprite
		// collection and the bold font, before any scene change.
		Game.Press("PARTIDO");
		Game.Frame();
		Assert.Equal(("PrincipalMenuButtonsSelected", "75 bolddata"),
			(GameObject.Find("PARTIDO").GetComponent<tk2dSprite>().Collection.name, Font("PARTIDOLabel")));
		// The set-up scene loads only on release.
		Game.Release();
		Game.Frame();
		Assert.Equal("gameSetUpMenu", Application.loadedLevelName);
		Application.LoadLevel("principalMenu");
		Game.Frame();
		foreach (string[] entry in new[] { new[] { "TUTORIAL", "Tutorial" },
			new[] { "AJUSTES", "SettingsMenu" }, new[] { "CREDITOS", "Credits" } })
		{
			Game.Tap(entry[0]);
			Assert.Equal(entry[1], Application.loadedLevelName);
			Application.LoadLevel("principalMenu");
			Game.Frame();
		}
		// startMatch followed by saveMatchResults leaves a championship running, which makes the
		// main menu offer to continue it.
		GameLoaderData running = new GameObject("GameLoaderData").AddComponent<GameLoaderData>();
		running.bluePlayer = "IRUJO";
		TournamentManager.startMatch(running);
		TournamentManager.saveMatchResults(new MatchResults());
		Application.LoadLevel("principalMenu");
		Game.Frame();
		Assert.Contains("CAMPEONATO2Label: " + ESP.MAIN_MENU_TOURNAMENT_CONTINUE.ToUpper(), Game.ScreenText());
		// Tapping CAMPEONATO, not the continue entry, must end the running championship: it is no
		// longer active and its next match is back to 0.
		Game.Tap("CAMPEONATO");
		Assert.Equal("gameSetUpMenu2", Application.loadedLevelName);
		Assert.False(TournamentManager.isActive());
		Assert.Equal(0, Tournament.Instance.nextMatch);
		Application.LoadLevel("principalMenu");
		Game.Frame();
		Assert.DoesNotContain("CAMPEONATO2", Game.ScreenText());
		// Escape on the main menu only requests a quit; StandIn.QuitRequested records it.
		Game.KeyPress(KeyCode.Escape);
		Assert.True(StandIn.QuitRequested);
	}

	// Language, music and effects follow the taps, Escape only leaves, and the file holds them for the next run.
	[Fact]
	public void M4_SettingsChangeLanguageMusicAndEffectsAndKeepThem()
	{
		Menu();
		Game.Tap("AJUSTES");
		Assert.Equal("botonRojo", Sprite("Castellano"));
		Assert.True(GlobalData.Instance.menuMusic.audioSource.isPlaying);
		Taps("Ingles", "Music", "SoundEffects");
		string text = Game.ScreenText();
		foreach (string label in new[] { "CastellanoLabel: SPANISH", "InglesLabel: ENGLISH", "MusicLabel: MUSIC OFF", "SoundEffectsLabel: SFX OFF" })
			Assert.Contains(label, text);
		Assert.Equal("botonRojo", Sprite("Ingles"));
		Assert.Equal("botonNegro", Sprite("Castellano"));
		Assert.Equal("botonNegro", Sprite("Music"));
		Assert.Equal("75 bolddata", Font("InglesLabel"));
		Assert.Equal("65 mediumdata", Font("MusicLabel"));
		Assert.False(GlobalData.Instance.menuMusic.audioSource.isPlaying);

		Game.KeyPress(KeyCode.Escape);
		Assert.Equal("principalMenu", Application.loadedLevelName);
		Assert.Contains("AJUSTESLabel: SETTINGS", Game.ScreenText());
		// The file is read back only after leaving with Escape, and it already holds English with
		// music and effects off.
		Settings saved = ResourceXmlLoader<Settings>.loadContainerFromPersistent(Path.Combine(dir, "SettingsData.xml"));
		Assert.Equal(LANGUGE.ENGLISH, saved.SelectedLanguage);
		Assert.False(saved.MusicIsOn);
		Assert.False(saved.SoundEffectsAreOn);

		Game.Tap("AJUSTES");
		// Music toggles back on while effects are left off; back leaves the same way Escape does.
		Taps("Euskera", "Music", "back");
		Assert.Equal("principalMenu", Application.loadedLevelName);
		Assert.Contains("AJUSTESLabel: " + ESK.MAIN_MENU_SETTINGS.ToUpper(), Game.ScreenText());
		Assert.True(GlobalData.Instance.menuMusic.audioSource.isPlaying);
		saved = ResourceXmlLoader<Settings>.loadContainerFromPersistent(Path.Combine(dir, "SettingsData.xml"));
		Assert.Equal(LANGUGE.BASQUE, saved.SelectedLanguage);
		Assert.True(saved.MusicIsOn);
	}

	[Fact]
	public void LocalizationHelper_ReadsTheSelectedLanguagesText()
	{
		Game.Start(dir);
		// Each assert switches the language first, so LocalizeString must read the current setting
		// on every call.
		Settings.Instance.SelectedLanguage = LANGUGE.ENGLISH;
		Assert.Equal(ENG.LOADING_TEXT, LocalizationHelper.LocalizeString("LOADING_TEXT"));
		Settings.Instance.SelectedLanguage = LANGUGE.BASQUE;
		Assert.Equal(ESK.LOADING_TEXT, LocalizationHelper.LocalizeString("LOADING_TEXT"));
		Settings.Instance.SelectedLanguage = LANGUGE.SPANISH;
		Assert.Equal(ESP.LOADING_TEXT, LocalizationHelper.LocalizeString("LOADING_TEXT"));
	}

	[Fact]
	public void M5_FacebookButtonLogsInAndOutAndShowsTheStateOnTheNextVisit()
	{
		// FB is static, so logging out first makes the test start from the logged-out label
		// whatever ran before.
		FB.Logout();
		Menu();
		Game.Tap("AJUSTES");
		Game.Frame();
		Assert.Contains("FacebookLabel: LOG IN", Game.ScreenText());
		Game.Tap("Facebook");
		Assert.True(FB.IsLoggedIn);
		// Leaving and coming back shows the label follows the login state on the next visit.
		Taps("back", "AJUSTES");
		Game.Frame();
		Assert.Contains("FacebookLabel: LOG OUT", Game.ScreenText());
		Game.Tap("Facebook");
		Assert.False(FB.IsLoggedIn);
	}

	// Mode, level and points reach the one GameLoaderData on each visit (a championship's type does not stay);
	// Escape goes back to the menu.
	[Fact]
	public void M6_MatchSetUpPutsPointsAndLevelInTheLoaderData()
	{
		Menu();
		Game.Tap("PARTIDO");
		Taps("Doubles", "Hard", "TwentyTwo");
		Assert.Equal("75 bolddata", Font("HardLabel"));
		Assert.Equal("65 mediumdata", Font("EasyLabel"));
		Game.Tap("Next");
		Assert.Equal("selectCouplePlayerMachMode", Application.loadedLevelName);
		Assert.Equal(22, Data.pointsToWin);
		Assert.Equal(IA_TYPES.HARD, Data.iaType);
		Assert.Equal(GAME_MODE.COUPLE, Data.gameMode);
		// Set by hand to TOURNAMENT so the second visit can show the set-up screen puts
		// SIMPLE_MATCH back.
		Data.gameType = GAME_TYPE.TOURNAMENT;

		Application.LoadLevel("principalMenu");
		Game.Frame();
		Game.Tap("PARTIDO");
		Game.KeyPress(KeyCode.Escape);
		Assert.Equal("principalMenu", Application.loadedLevelName);
		Game.Tap("PARTIDO");
		Taps("Medium", "Ten", "Next");
		Assert.Equal("selectIndividualPlayerMachMode", Application.loadedLevelName);
		// Two visits to the set-up screen still leave exactly one loader object.
		Assert.Single(UnityEngine.Object.FindObjectsOfType(typeof(GameLoaderData)));
		Assert.Equal(10, Data.pointsToWin);
		Assert.Equal(IA_TYPES.MEDIUM, Data.iaType);
		Assert.Equal((GAME_MODE.INDIVIDUAL, GAME_TYPE.SIMPLE_MATCH), (Data.gameMode, Data.gameType));
	}

	// Buttons and swipes browse (a short swipe does not), the opponent list skips your pick.
	[Fact]
	public void M7_IndividualPicksReachTheLoaderData()
	{
		Menu();
		Taps("PARTIDO", "Next");
		Game.Frame();
		Assert.Contains("Player1Name: Albisu", Game.ScreenText());
		Game.Tap("Next1");
		// A 200-pixel left swipe moves one entry on, like the Next1 button; the 30-pixel swipe
		// below moves nothing, so Previous1 steps back from Bengoetxea VI to Barriola.
		Game.Swipe(600, 300, 400, 300);
		Assert.Contains("Player1Name: Bengoetxea VI", Game.ScreenText());
		Game.Swipe(600, 300, 570, 300);
		Game.Tap("Previous1");
		Assert.Contains("Player1Name: Barriola", Game.ScreenText());
		Game.Tap("Next");
		Game.Run(0.5f);
		Assert.Contains("Player2Name: Albisu", Game.ScreenText());
		// With Barriola taken, one swipe from Albisu reaches Bengoetxea VI, so the opponent list
		// leaves out the first pick.
		Game.Swipe(600, 300, 400, 300);
		Assert.Contains("Player2Name: Bengoetxea VI", Game.ScreenText());
		Game.Tap("Next");
		Assert.Equal("setUpFronton", Application.loadedLevelName);
		Assert.Equal("BARRIOLA", Data.bluePlayer);
		Assert.Equal("BENGOETXEA", Data.redPlayer);
		// Singles leave the second blue player empty.
		Assert.Equal("", Data.blueSecondPlayer);
	}

	// Your partner shares your company in the other position, so does the second opponent; back steps one screen.
	[Fact]
	public void M8_DoublesPicksReachTheLoaderData()
	{
		Menu();
		Taps("PARTIDO", "Doubles", "Next", "Next");
		Game.Run(0.5f);
		Assert.Contains("Player2Name: Bengoetxea VI", Game.ScreenText());
		Taps("Next2", "Next");
		Game.Run(0.5f);
		Assert.Contains("Player3Name: Barriola", Game.ScreenText());
		Game.Tap("Next");
		Game.Run(0.5f);
		Assert.Contains("Player4Name: Beroiz", Game.ScreenText());
		Game.Swipe(600, 300, 400, 300);
		Assert.Contains("Player4Name: Olaizola", Game.ScreenText());
		// Escape steps back one screen, to the third player's pick, where Next3 then changes the
		// choice.
		Game.KeyPress(KeyCode.Escape);
		Game.Run(0.5f);
		Game.Tap("Next3");
		Assert.Contains("Player3Name: Bengoetxea VI", Game.ScreenText());
		Game.Tap("Next");
		Game.Run(0.5f);
		Assert.Contains("Player4Name: Jaunarena", Game.ScreenText());
		Game.Tap("Next");
		Assert.Equal("setUpFronton", Application.loadedLevelName);
		Assert.Equal("ALBISU", Data.bluePlayer);
		Assert.Equal("IRUJO", Data.blueSecondPlayer);
		Assert.Equal("BENGOETXEA", Data.redPlayer);
		Assert.Equal("JAUNARENA", Data.redSecondPlayer);
	}

	// The first match ever shows the pre-match tutorial, Skip goes on to the loading screen and its tip; the next
	// match skips the tutorial.
	[Fact]
	public void M9_CourtReachesTheLoaderDataAndTheTutorialShowsOnce()
	{
		// The static event field is cleared by reflection so handlers attached in earlier tests
		// are dropped before this test's Skip press.
		typeof(SkipButton).GetField("SkipButtonPressedEvent", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		Menu();
		Taps("PARTIDO", "Next", "Next", "Next");
		Game.KeyPress(KeyCode.Escape);
		Assert.Equal("principalMenu", Application.loadedLevelName);
		Taps("PARTIDO", "Next", "Next", "Next");
		Taps("VITORIA");
		Assert.Equal("frontonVitoria", Sprite("Background"));
		Game.Tap("Next");
		Assert.Equal("VITORIA", Data.frontonName);
		Game.Frame();
		Assert.Contains("SkipButtonLabel: Omitir", Game.ScreenText());
		// Skip is pressed and held; release waits until after the match scene has loaded.
		Game.Press("SkipButton");
		Game.Run(0.5f);
		Assert.Equal("setUpFronton", Application.loadedLevelName);
		// The loading screen shows a tip line of any text followed by the Spanish loading text.
		Assert.Matches("Advice: [^\n]+\nLoading: " + ESP.LOADING_TEXT, Game.ScreenText());
		Game.Run(0.6f);
		Assert.Equal("SceneDynamic", Application.loadedLevelName);
		Game.Release();

		// The second start reuses the same folder, so the tutorial already seen is not shown
		// again.
		Menu();
		Taps("PARTIDO", "Next", "Next", "Next", "BARCELONA", "Next");
		Assert.Contains("Loading: ", Game.ScreenText());
		Assert.DoesNotContain("SkipButton", Game.ScreenText());
		Game.Run(1f);
		Assert.Equal("SceneDynamic", Application.loadedLevelName);
		Assert.Equal("BARCELONA", Data.frontonName);
	}

	// Five pages by swipes or keys, with their text and dots; a short swipe does nothing; back to the menu.
	[Fact]
	public void M13_TutorialPagesFollowSwipesAndKeys()
	{
		Menu();
		Game.Tap("TUTORIAL");
		Game.Frame();
		Assert.Contains(ESP.TUTORIAL_TEXT_ONE.ToUpper(), Game.ScreenText());
		// Each page change is given a second to play out; the 20-pixel swipe afterwards must not
		// turn the page.
		Game.Swipe(600, 300, 400, 300);
		Game.Run(1f);
		Assert.Contains(ESP.TUTORIAL_TEXT_TWO.ToUpper(), Game.ScreenText());
		Assert.Equal("circuloGrande", Sprite("circle2"));
		Assert.Equal("circuloPequeño", Sprite("circle1"));
		Game.Swipe(600, 300, 580, 300);
		Game.Run(1f);
		// S advances from page two to three, A goes back, and a rightward swipe returns to page
		// one.
		Game.KeyPress(KeyCode.S);
		Game.Run(1f);
		Assert.Contains(ESP.TUTORIAL_TEXT_THREE.ToUpper(), Game.ScreenText());
		Game.KeyPress(KeyCode.A);
		Game.Run(1f);
		Game.Swipe(400, 300, 600, 300);
		Game.Run(1f);
		Assert.Contains(ESP.TUTORIAL_TEXT_ONE.ToUpper(), Game.ScreenText());
		Game.Tap("back");
		Assert.Equal("principalMenu", Application.loadedLevelName);
	}

	// The hit buttons in the chosen language, only your player's circle; after a point the score bar and the
	// pop-up show it, then the pop-up goes.
	[Fact]
	public void M14_HudShowsLocalizedButtonsAndTheScoreAfterAPoint()
	{
		Menu();
		// English is chosen before the match so the hit buttons' labels can be checked against the
		// English texts.
		Taps("AJUSTES", "Ingles", "back");
		GameStatus status = MatchFromMenus(5);
		string text = Game.ScreenText();
		foreach (string label in new[] { "buttonNormalLabel: " + ENG.GAME_BUTTON_NORMAL, "buttonHighLabel: " + ENG.GAME_BUTTON_HIGH,
			"buttonLowLabel: " + ENG.GAME_BUTTON_LOW, "buttonDoubleLabel: " + ENG.GAME_BUTTON_DOUBLE, "puntuacionBlue: 0\npuntuacionRed: 0" })
			Assert.Contains(label, text);
		Assert.Null(GameObject.Find("PointsIndicator"));
		// Exactly one state circle exists and it hangs under the human's player, ALBISU.
		StateCircleController circle = (StateCircleController)Assert.Single(UnityEngine.Object.FindObjectsOfType(typeof(StateCircleController)));
		Assert.Equal("ALBISU", circle.transform.parent.name);
		ServeAndLoseAPoint(status);
		Assert.Contains("puntuacionBlue: 0\npuntuacionRed: 1\n", Game.ScreenText());
		Assert.Contains("bluePoints: 0\ndash: -\nredPoints: 1\n", Game.ScreenText());
		// Three seconds after the point the pop-up has gone again.
		Game.Run(3.1f);
		Assert.Null(GameObject.Find("PointsIndicator"));
	}

	// Pause by the button or by suspending the app; resume, tutorial and back, restart, exit.
	[Fact]
	public void M15_PauseFreezesTimeAndItsButtonsResumeRestartAndExit()
	{
		GameStatus status = MatchFromMenus(5);
		ServeAndLoseAPoint(status);
		Game.Tap("pauseButton");
		Assert.Equal(0, Time.timeScale);
		Assert.False(Stick.isVisible);
		// With time scale at 0, a second of running must leave Time.time unchanged.
		float time = Time.time;
		Game.Run(1f);
		Assert.Equal(time, Time.time);
		foreach (string label in new[] { "gamePausedLabel: PAUSA", "puntuacionRedScript: 1", "nameBlueScript: ALBISU", "PauseExitLabel: SALIR" })
			Assert.Contains(label, Game.ScreenText());
		Game.Tap("PauseContinue");
		Game.Run(1f);
		Assert.Equal(1, Time.timeScale);
		Assert.True(Time.time > time);
		Assert.True(Stick.isVisible);
		Assert.Null(GameObject.Find("menupause(Clone)"));

		// Suspending the app pauses time by itself; the button tap after it must still leave
		// exactly one pause menu.
		StandIn.Suspend(true);
		Assert.Equal(0, Time.timeScale);
		Game.Tap("pauseButton");
		Assert.Single(UnityEngine.Object.FindObjectsOfType(typeof(GuiMenuPauseScript)));
		Game.Tap("PauseTutorial");
		Game.Frame();
		Assert.Contains(ESP.TUTORIAL_TEXT_ONE.ToUpper(), Game.ScreenText());
		// The tutorial replaces the pause menu, and back restores it with time still stopped.
		Assert.Null(GameObject.Find("menupause(Clone)"));
		Game.Tap("back");
		Game.Frame();
		Assert.Contains("gamePausedLabel: PAUSA", Game.ScreenText());
		Assert.Equal(0, Time.timeScale);

		// After a second the screen starts with the match scene's text; a further tenth brings a
		// fresh score and normal time.
		Game.Tap("PauseRestart");
		Game.Run(1f);
		Assert.StartsWith("[SceneDynamic]", Game.ScreenText());
		Game.Run(0.1f);
		Assert.Equal("SceneDynamic", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
		Assert.Contains("puntuacionBlue: 0\npuntuacionRed: 0", Game.ScreenText());
		Game.Tap("pauseButton");
		Game.Tap("PauseExit");
		Assert.Equal("principalMenu", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
	}

	// A lost singles match: the result and names (no error for the missing partners), play again,
	// reselect the singles players, back to the menu, where the menu music plays again (M2).
	[Fact]
	public void M16_WinMenuPlaysAgainReselectsAndGoesBackToTheMenu()
	{
		GameStatus status = MatchFromMenus(1);
		// Log.Of collects the log while the match is lost, and no line may contain Exception,
		// though singles have no second players.
		Assert.DoesNotContain("Exception", Log.Of(() =>
		{
			ServeAndLoseAPoint(status);
			Assert.True(Until(() => GameObject.Find("winMenu(Clone)") != null, 6));
			Game.Frame();
		}));
		Assert.False(GlobalData.Instance.menuMusic.audioSource.isPlaying);
		foreach (string label in new[] { "puntuacionRedScript: 1", "nameBlueScript: ALBISU", "nameRedScript: BARRIOLA",
			"WinNextGameLabel: " + ESP.RESULTS_SCENE_PLAY_AGAIN.ToUpper() })
			Assert.Contains(label, Game.ScreenText());
		Assert.Equal(0, Time.timeScale);
		Game.Tap("WinNextGame");
		Game.Frame();
		Assert.Equal("SceneDynamic", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
		// Play again loads a new scene, so the GameController and its GameStatus are looked up
		// again.
		status = GameObject.Find("GameController").GetComponent<GameStatus>();
		Assert.Equal(0, status.redTeamPoints);

		ServeAndLoseAPoint(status);
		Assert.True(Until(() => GameObject.Find("winMenu(Clone)") != null, 6));
		Game.Tap("WinReselect");
		Assert.Equal("selectIndividualPlayerMachMode", Application.loadedLevelName);
		Game.Run(0.5f);
		Game.Tap("Next");
		Game.Run(0.5f);
		// The same picks as before are repeated and must still give a singles match.
		Taps("Next", "Next");
		Assert.Equal(GAME_MODE.INDIVIDUAL, Data.gameMode);
		Game.Run(1.1f);
		ServeAndLoseAPoint(GameObject.Find("GameController").GetComponent<GameStatus>());
		Assert.True(Until(() => GameObject.Find("winMenu(Clone)") != null, 6));
		Game.Tap("WinMenu");
		Assert.Equal("principalMenu", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
		// Back on the main menu the menu music, silent during the match, plays again.
		Assert.True(GlobalData.Instance.menuMusic.audioSource.isPlaying);
	}
}
