// The menu jobs (M1-M16) through Host's scenes: the player's taps, keys and swipes from each job's start.
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

public class MenuTests : IDisposable
{
	readonly string dir = Directory.CreateTempSubdirectory("menus-").FullName;

	public void Dispose()
	{
		Directory.Delete(dir, true);
	}

	// From the splash, which times out into the main menu.
	void Menu()
	{
		Game.Start(dir);
		Game.Run(3.1f);
		Assert.Equal("principalMenu", Application.loadedLevelName);
	}

	static void Taps(params string[] names)
	{
		foreach (string name in names)
			Game.Tap(name);
	}

	static GameLoaderData Data
	{
		get { return GameObject.Find("GameLoaderData").GetComponent<GameLoaderData>(); }
	}

	static string Sprite(string name)
	{
		return GameObject.Find(name).GetComponent<tk2dSprite>().CurrentSprite.name;
	}

	static string Font(string label)
	{
		return GameObject.Find(label).GetComponent<tk2dTextMesh>().font.name;
	}

	[Fact]
	public void M1_SplashOpensTheMainMenuOnATapOrAfterItsTime()
	{
		Game.Start(dir);
		Game.KeyPress(KeyCode.Escape);
		Assert.Equal("splashDallaRia", Application.loadedLevelName);
		Game.Tap("SplashButton");
		Assert.Equal("principalMenu", Application.loadedLevelName);
		Menu();
		Assert.Contains("AJUSTESLabel: AJUSTES", Game.ScreenText());
	}

	[Fact]
	public void M3_MainMenuEntriesLoadTheirScenesAndANewChampionshipResetsTheRunningOne()
	{
		Menu();
		foreach (string[] entry in new[] { new[] { "PARTIDO", "gameSetUpMenu" }, new[] { "TUTORIAL", "Tutorial" },
			new[] { "AJUSTES", "SettingsMenu" }, new[] { "CREDITOS", "Credits" } })
		{
			Game.Tap(entry[0]);
			Assert.Equal(entry[1], Application.loadedLevelName);
			Application.LoadLevel("principalMenu");
			Game.Frame();
		}
		GameLoaderData running = new GameObject("GameLoaderData").AddComponent<GameLoaderData>();
		running.bluePlayer = "IRUJO";
		TournamentManager.startMatch(running);
		TournamentManager.saveMatchResults(new MatchResults());
		Application.LoadLevel("principalMenu");
		Game.Frame();
		Assert.Contains("CAMPEONATO2Label: CONTINUAR CAMPEONATO", Game.ScreenText());
		Game.Tap("CAMPEONATO");
		Assert.Equal("gameSetUpMenu2", Application.loadedLevelName);
		Assert.False(TournamentManager.isActive());
		Assert.Equal(0, Tournament.Instance.nextMatch);
		Application.LoadLevel("principalMenu");
		Game.Frame();
		Assert.DoesNotContain("CAMPEONATO2", Game.ScreenText());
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
		Settings saved = ResourceXmlLoader<Settings>.loadContainerFromPersistent(Path.Combine(dir, GlobalConstants.SETTINGS_DATA_PATH));
		Assert.Equal(LANGUGE.ENGLISH, saved.SelectedLanguage);
		Assert.False(saved.MusicIsOn);
		Assert.False(saved.SoundEffectsAreOn);

		Game.Tap("AJUSTES");
		Taps("Euskera", "Music", "back");
		Assert.Equal("principalMenu", Application.loadedLevelName);
		Assert.Contains("AJUSTESLabel: " + ESK.MAIN_MENU_SETTINGS.ToUpper(), Game.ScreenText());
		Assert.True(GlobalData.Instance.menuMusic.audioSource.isPlaying);
		saved = ResourceXmlLoader<Settings>.loadContainerFromPersistent(Path.Combine(dir, GlobalConstants.SETTINGS_DATA_PATH));
		Assert.Equal(LANGUGE.BASQUE, saved.SelectedLanguage);
		Assert.True(saved.MusicIsOn);
	}

	[Fact]
	public void LocalizationHelper_ReadsTheSelectedLanguagesText()
	{
		Game.Start(dir);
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
		FB.Logout();
		Menu();
		Game.Tap("AJUSTES");
		Assert.Contains("FacebookLabel: LOG IN", Game.ScreenText());
		Game.Tap("Facebook");
		Assert.True(FB.IsLoggedIn);
		Taps("back", "AJUSTES");
		Game.Frame();
		Assert.Contains("FacebookLabel: LOG OUT", Game.ScreenText());
		Game.Tap("Facebook");
		Assert.False(FB.IsLoggedIn);
	}

	// Mode, level and points reach the one GameLoaderData on each visit; Escape goes back to the menu.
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

		Application.LoadLevel("principalMenu");
		Game.Frame();
		Game.Tap("PARTIDO");
		Game.KeyPress(KeyCode.Escape);
		Assert.Equal("principalMenu", Application.loadedLevelName);
		Game.Tap("PARTIDO");
		Taps("Medium", "Ten", "Next");
		Assert.Equal("selectIndividualPlayerMachMode", Application.loadedLevelName);
		Assert.Single(UnityEngine.Object.FindObjectsOfType(typeof(GameLoaderData)));
		Assert.Equal(10, Data.pointsToWin);
		Assert.Equal(IA_TYPES.MEDIUM, Data.iaType);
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
		Game.Swipe(600, 300, 400, 300);
		Assert.Contains("Player1Name: Bengoetxea VI", Game.ScreenText());
		Game.Swipe(600, 300, 570, 300);
		Game.Tap("Previous1");
		Assert.Contains("Player1Name: Barriola", Game.ScreenText());
		Game.Tap("Next");
		Game.Run(0.5f);
		Assert.Contains("Player2Name: Albisu", Game.ScreenText());
		Game.Tap("Next2");
		Assert.Contains("Player2Name: Bengoetxea VI", Game.ScreenText());
		Game.Tap("Next");
		Assert.Equal("setUpFronton", Application.loadedLevelName);
		Assert.Equal("BARRIOLA", Data.bluePlayer);
		Assert.Equal("BENGOETXEA", Data.redPlayer);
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
		Taps("Next3", "Next");
		Game.Run(0.5f);
		Assert.Contains("Player4Name: Merino", Game.ScreenText());
		Game.KeyPress(KeyCode.Escape);
		Game.Run(0.5f);
		Taps("Previous3", "Next");
		Game.Run(0.5f);
		Taps("Next");
		Assert.Equal("setUpFronton", Application.loadedLevelName);
		Assert.Equal("ALBISU", Data.bluePlayer);
		Assert.Equal("IRUJO", Data.blueSecondPlayer);
		Assert.Equal("BARRIOLA", Data.redPlayer);
		Assert.Equal("BEROIZ", Data.redSecondPlayer);
	}

	// The first match ever shows the pre-match tutorial, Skip goes on; the next one loads straight away.
	[Fact]
	public void M9_CourtReachesTheLoaderDataAndTheTutorialShowsOnce()
	{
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
		Assert.Contains("SkipButtonLabel: Omitir", Game.ScreenText());
		Game.Tap("SkipButton");
		Assert.Contains("Loading: " + ESP.LOADING_TEXT, Game.ScreenText());
		Game.Run(0.5f);
		Assert.Equal("SceneDynamic", Application.loadedLevelName);

		Menu();
		Taps("PARTIDO", "Next", "Next", "Next", "BARCELONA", "Next");
		Assert.DoesNotContain("SkipButton", Game.ScreenText());
		Assert.Contains("Loading: ", Game.ScreenText());
		Game.Run(0.5f);
		Assert.Equal("SceneDynamic", Application.loadedLevelName);
		Assert.Equal("BARCELONA", Data.frontonName);
	}

	// Five pages by swipes or keys, with their text and dots; a short swipe does nothing; back to the menu.
	[Fact]
	public void M13_TutorialPagesFollowSwipesAndKeys()
	{
		Menu();
		Game.Tap("TUTORIAL");
		Assert.Contains(ESP.TUTORIAL_TEXT_ONE, Game.ScreenText());
		Game.Swipe(600, 300, 400, 300);
		Game.Run(1f);
		Assert.Contains(ESP.TUTORIAL_TEXT_TWO, Game.ScreenText());
		Assert.Equal("circuloGrande", Sprite("circle2"));
		Assert.Equal("circuloPequeño", Sprite("circle1"));
		Game.Swipe(600, 300, 580, 300);
		Game.Run(1f);
		Game.KeyPress(KeyCode.S);
		Game.Run(1f);
		Assert.Contains(ESP.TUTORIAL_TEXT_THREE, Game.ScreenText());
		Game.KeyPress(KeyCode.A);
		Game.Run(1f);
		Game.Swipe(400, 300, 600, 300);
		Game.Run(1f);
		Assert.Contains(ESP.TUTORIAL_TEXT_ONE, Game.ScreenText());
		Game.Tap("back");
		Assert.Equal("principalMenu", Application.loadedLevelName);
	}
}
