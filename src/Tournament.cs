/*
 * One championship's state, kept by TournamentManager as XML in GlobalConstants.TOURNAMENT_DATA_PATH
 * under Application.persistentDataPath: the round to play next (0 to TOURNAMENT_GAMES - 1), whether
 * that round's match has begun with no win saved yet, the human side and the results won so far.
 * Instance reads the file on each access, so the file is the only copy of the state.
 */
using System.Collections.Generic;

public class Tournament
{
	public int nextMatch;
	public bool matchStarted;
	public string bluePlayer = "";
	public string blueSecondPlayer = "";
	public GAME_MODE gameMode;
	public int pointsToWin;
	public List<MatchResults> results = new List<MatchResults>();

	public static Tournament Instance {
		get { return TournamentManager.LoadTournament(); }
	}
}
