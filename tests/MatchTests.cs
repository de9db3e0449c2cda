// The match (G1, G2, G7, G8) through Host's SceneDynamic: the loader data (the menus' or the loader prefab's),
// the human's taps on the hit buttons, the contacts Host reports, the computer's play.
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class MatchTests
{
	// Host's match scene from a loader object as the menus leave it (setUp given) or from the loader prefab.
	static GameStatus Match(Action<GameLoaderData> setUp = null)
	{
		Game.Start(Path.Combine(Path.GetTempPath(), "match-" + Guid.NewGuid().ToString("N")));
		StandIn.Seed(1);
		if (setUp != null)
		{
			GameObject loader = new GameObject("GameLoaderData");
			UnityEngine.Object.DontDestroyOnLoad(loader);
			GameLoaderData data = loader.AddComponent<GameLoaderData>();
			data.frontonName = "BILBAO";
			data.pointsToWin = 5;
			data.isIA = TEAM.RED;
			data.redPlayer = "XALA";
			data.bluePlayer = "IRUJO";
			setUp(data);
		}
		Application.LoadLevel("SceneDynamic");
		Game.Run(0.1f);
		return GameObject.Find("GameController").GetComponent<GameStatus>();
	}

	static bool Until(Func<bool> done, float seconds)
	{
		for (float t = 0; t < seconds && !done(); t += StandIn.FrameStep)
			Game.Frame();
		return done();
	}

	// The intro skipped by a hit press, then the human's serve: two taps half a second apart.
	static void SkipAndServe()
	{
		Game.Run(2.5f);
		Game.Tap("buttonNormal");
		Game.Tap("buttonNormal");
		Game.Run(0.5f);
		Game.Tap("buttonNormal");
	}

	[Fact]
	public void DoublesFromLoaderDataBuildsFourPlayersWithTheComputerOnRed()
	{
		GameStatus status = Match(d =>
		{
			d.frontonName = "VITORIA";
			d.pointsToWin = 10;
			d.iaType = IA_TYPES.HARD;
			d.redSecondPlayer = "OLAIZOLA";
			d.blueSecondPlayer = "BENGOETXEA";
		});
		GameController game = status.GetComponent<GameController>();
		Assert.Equal(new[] { "XALA", "IRUJO", "OLAIZOLA", "BENGOETXEA" }, game.activePlayers.ConvertAll(p => p.name));
		TEAM[] teams = { TEAM.RED, TEAM.BLUE, TEAM.RED, TEAM.BLUE };
		for (int i = 0; i < 4; i++)
		{
			PlayerController player = game.activePlayers[i].GetComponent<PlayerController>();
			Assert.Equal((teams[i], i + 1), (player.currentPlayerTeam, player.playerNumber));
			Assert.Equal(teams[i] == TEAM.RED, player.GetComponent<PlayerIAHard>() != null);
		}
		Assert.NotNull(game.blueSecondPlayer.GetComponent<PlayerIAMedium>());
		Assert.Null(game.bluePlayer.GetComponent<PlayerIA>());
		Assert.Equal(TOURNAMENT_TYPE.DOUBLES, game.matchType);
		Assert.Equal(10, status.PointsToWin);
		Assert.NotNull(GameObject.Find("VITORIA(Clone)"));
	}

	[Fact]
	public void IntroEndsOnAHitPressAfterTwoSecondsOrAfterTwentyFive()
	{
		GameController game = Match().GetComponent<GameController>();
		Game.Run(1.5f);
		Game.Tap("buttonNormal");
		Assert.Equal(GAME_STATE.INTRO, game.gameState);
		Game.Run(0.5f);
		Game.Tap("buttonNormal");
		Assert.Equal(GAME_STATE.STARTED, game.gameState);
		Assert.NotNull(GameObject.Find("CameraTrasera"));
		Assert.Null(GameObject.Find("IntroCameraObjects"));

		game = Match().GetComponent<GameController>();
		Game.Run(24.8f);
		Assert.Equal(GAME_STATE.INTRO, game.gameState);
		Game.Run(0.2f);
		Assert.Equal(GAME_STATE.STARTED, game.gameState);
	}

	[Fact]
	public void SecondBounceScoresForTheHitterAndAnOutForTheOtherSide()
	{
		GameStatus status = Match(d => { });
		SkipAndServe();
		// The computer returns the serve and the human lets it bounce twice: red, the hitter, scores.
		Assert.True(Until(() => status.redTeamPoints + status.blueTeamPoints > 0, 20));
		Assert.Equal((1, 0, 2), (status.redTeamPoints, status.blueTeamPoints, status.ballBounces));
		string screen = Game.ScreenText();
		Assert.Contains("puntuacionBlue: 0\npuntuacionRed: 1\n", screen);
		Assert.Contains("bluePoints: 0\ndash: -\nredPoints: 1\n", screen);

		// 3 s later the scorer serves again; its serve comes back off the frontis and flies out to the right.
		Assert.True(Until(() => status.ballState == BALL_STATE.WAITING_FOR_SERVICE, 5));
		Assert.Equal(PLAYER_PLAY_MODE.KICK_OFF, status.redPlayerMode);
		Assert.True(Until(() => status.ballState == BALL_STATE.FLIGHT_TO_PLAYER, 5));
		GameObject.Find("Ball").GetComponent<Rigidbody>().velocity = new Vector3(-25, 2, 4);
		Assert.True(Until(() => status.blueTeamPoints == 1, 1));
		Assert.Equal(1, status.redTeamPoints);
		Assert.Contains("puntuacionBlue: 1\n", Game.ScreenText());
	}

	[Fact]
	public void ReachingTheTargetEndsInTheWinMenuWithResultAndNames()
	{
		GameStatus status = Match(d => d.pointsToWin = 1);
		SkipAndServe();
		Assert.True(Until(() => status.redTeamPoints == 1, 20));
		Assert.Equal(GAME_STATE.ENDED, status.GetComponent<GameController>().gameState);
		Game.Run(4.8f);
		Assert.Null(GameObject.Find("winMenu(Clone)"));
		Assert.True(Until(() => GameObject.Find("winMenu(Clone)") != null, 0.4f));
		Assert.Equal(0, Time.timeScale);
		Game.Frame();
		string screen = Game.ScreenText();
		foreach (string line in new[] { "puntuacionBlueScript: 0", "puntuacionRedScript: 1", "nameBlueScript: IRUJO", "nameRedScript: XALA" })
			Assert.Contains(line + "\n", screen);
		Assert.NotNull(GameObject.Find("BackgroundLose"));
		Assert.Null(GameObject.Find("BackgroundWin"));
	}
}
