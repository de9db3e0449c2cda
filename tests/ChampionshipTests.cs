// The championship: the round step, saved wins, continue after a restart, a lost run, the podium.
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class ChampionshipTests
{
	static string NewDataPath()
	{
		string dir = Path.Combine(Path.GetTempPath(), "pd-championship-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		return dir;
	}

	// From the splash to the main menu.
	static void StartGame(string dir)
	{
		Game.Start(dir);
		Game.Run(6);
		Assert.Equal("principalMenu", Application.loadedLevelName);
	}

	// A button that loads a scene, and the frame that starts it.
	static void Go(string button)
	{
		Game.Tap(button);
		Game.Frame();
	}

	static GameLoaderData LoaderData { get { return GameObject.Find("GameLoaderData").GetComponent<GameLoaderData>(); } }

	// The round step's button starts the match; the intro is skipped by a hit press; the side that wins
	// reaches its points through a bad hit of the other side, and the match ends itself.
	static void PlayRound(bool blueWins)
	{
		Go("NEXT");
		Assert.Equal("SceneDynamic", Application.loadedLevelName);
		Game.Run(2.5f);
		Game.Tap("buttonNormal");
		GameController controller = GameObject.Find("GameController").GetComponent<GameController>();
		GameStatus status = controller.GetComponent<GameStatus>();
		if (blueWins) {
			status.blueTeamPoints = status.PointsToWin - 1;
			status.setBluePlayerMode(PLAYER_PLAY_MODE.ATTACK);
		} else {
			status.redTeamPoints = status.PointsToWin - 1;
			status.setRedPlayerMode(PLAYER_PLAY_MODE.ATTACK);
		}
		controller.PlayerDoABadHit();
		Game.Run(5.5f);
	}

	[Fact]
	public void M12_RoundsWonSavedContinuedAfterRestartAndALostMatchEndsTheRun()
	{
		string dir = NewDataPath();
		StartGame(dir);
		Go("CAMPEONATO");
		Go("OK");
		Go("Next");
		Go("SkipButton");
		string screen = Game.ScreenText();
		Assert.Contains("[ChampionshipScene]", screen);
		Assert.Contains("RoundLabel: DIECISEISAVOS DE FINAL", screen);
		Assert.Contains("FrontonLabel: FRONTÓN DE BILBAO", screen);
		Assert.Contains("OponentLabel: Barriola", screen);
		Assert.Equal("BARRIOLA", LoaderData.redPlayer);
		Assert.Equal("BILBAO", LoaderData.frontonName);
		Assert.Equal(IA_TYPES.EASY, LoaderData.iaType);

		PlayRound(true);
		Assert.Equal(1, Tournament.Instance.nextMatch);
		Assert.Equal(5, Tournament.Instance.results[0].PlayerResult);
		Assert.True(TournamentManager.isActive());

		// A restart: the main menu offers to continue, and the round step takes the saved human side.
		StartGame(dir);
		Go("CAMPEONATO2");
		screen = Game.ScreenText();
		Assert.Contains("RoundLabel: OCTAVOS DE FINAL", screen);
		Assert.Contains("FrontonLabel: FRONTÓN DE LOGROÑO", screen);
		Assert.Equal("ALBISU", LoaderData.bluePlayer);
		Assert.Equal("BENGOETXEA", LoaderData.redPlayer);

		PlayRound(false);
		Assert.NotNull(GameObject.Find("WinMenu"));
		Assert.Null(GameObject.Find("WinNextGame"));
		Assert.Equal(1, Tournament.Instance.nextMatch);
		Go("WinMenu");
		Assert.NotNull(GameObject.Find("principalmenu(Clone)"));
		Assert.Null(GameObject.Find("CAMPEONATO2"));
	}

	// M10, M11 and G8 in pairs: five won rounds through the win menu's next match, each against a new
	// pair, then the podium with both trophies and, after the ceremony, the main menu without "continue".
	[Fact]
	public void G8_PairsWinFiveRoundsToThePodiumAndBackToTheMenu()
	{
		StartGame(NewDataPath());
		Go("CAMPEONATO");
		Game.Tap("PAREJAS");
		Game.Tap("10");
		Go("OK");
		Game.Tap("Next");
		Go("Next");
		Go("SkipButton");
		Assert.Equal(GAME_MODE.COUPLE, LoaderData.gameMode);
		System.Collections.Generic.List<string> pairs = new System.Collections.Generic.List<string>();
		for (int round = 0; round < 5; round++) {
			Assert.Equal("ChampionshipScene", Application.loadedLevelName);
			pairs.Add(LoaderData.redPlayer + LoaderData.redSecondPlayer);
			Assert.DoesNotContain(LoaderData.redSecondPlayer + LoaderData.redPlayer, pairs);
			Assert.Equal(10, LoaderData.pointsToWin);
			if (round == 4)
				Assert.Contains("RoundLabel: FINAL\nFrontonLabel: FRONTÓN DE SAN SEBASTIÁN", Game.ScreenText());
			PlayRound(true);
			if (round < 4)
				Go("WinNextGame");
		}
		Assert.Equal(5, pairs.Count);
		GameController controller = GameObject.Find("GameController").GetComponent<GameController>();
		Assert.Equal(GAME_STATE.TOURNAMENT_END, controller.gameState);
		Assert.NotNull(GameObject.Find("TournamentWinObjects(Clone)"));
		Assert.Equal(5, Tournament.Instance.results.Count);
		Game.Run(26);
		Assert.Equal("principalMenu", Application.loadedLevelName);
		Assert.Null(GameObject.Find("CAMPEONATO2"));
	}
}
