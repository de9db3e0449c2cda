/*
 * The score of one championship match that the human side won, as GameController's
 * EndTournamentGameIfNeccesary fills it: the computer's points and the player's.
 */
public class MatchResults
{
	public int IaResult { get; set; }
	public int PlayerResult { get; set; }
}
