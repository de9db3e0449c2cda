/*
 * Championship progress: a new championship, its start of each match and its saved wins, written
 * to GlobalConstants.TOURNAMENT_DATA_PATH under Application.persistentDataPath so that "continue
 * championship" works after a restart. Only wins are reported (GameController saves when blue
 * won), so a match begun and never saved was lost or left, and ends the run.
 */
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

public static class TournamentManager
{
	private static string TournamentDataPath {
		get { return Path.Combine(Application.persistentDataPath, GlobalConstants.TOURNAMENT_DATA_PATH); }
	}

	public static void ResetTournament()
	{
		SaveTournament(new Tournament());
	}

	// True while a championship has a human side, has rounds left and no match lost or left.
	public static bool isActive()
	{
		Tournament tournament = Tournament.Instance;
		return tournament.bluePlayer != "" && !tournament.matchStarted
			&& tournament.nextMatch < GlobalConstants.TOURNAMENT_GAMES;
	}

	// Called by ChampionshipSceneController.PlayMatch as the round's match loads: keeps the human side
	// for a later "continue championship" and marks the match as begun until its win is saved.
	public static void startMatch(GameLoaderData gameLoaderData)
	{
		Tournament tournament = Tournament.Instance;
		tournament.bluePlayer = gameLoaderData.bluePlayer;
		tournament.blueSecondPlayer = gameLoaderData.blueSecondPlayer;
		tournament.gameMode = gameLoaderData.gameMode;
		tournament.pointsToWin = gameLoaderData.pointsToWin;
		tournament.matchStarted = true;
		SaveTournament(tournament);
	}

	public static void saveMatchResults(MatchResults matchResults)
	{
		Tournament tournament = Tournament.Instance;
		tournament.results.Add(matchResults);
		tournament.nextMatch++;
		tournament.matchStarted = false;
		SaveTournament(tournament);
	}

	public static Tournament LoadTournament()
	{
		if (!File.Exists(TournamentDataPath)) {
			return new Tournament();
		}
		return ResourceXmlLoader<Tournament>.loadContainerFromPersistent(TournamentDataPath);
	}

	private static void SaveTournament(Tournament tournament)
	{
		using (StreamWriter writer = new StreamWriter(TournamentDataPath)) {
			new XmlSerializer(typeof(Tournament)).Serialize(writer, tournament);
		}
	}
}
