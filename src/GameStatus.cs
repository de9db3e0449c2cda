/*
 * Keeps the live state of a rally and match: team points, ball bounces and state, each team's play
 * mode and which team must hit next. Start sets one allowed bounce and two players, and puts blue
 * on KICK_OFF with red on DEFENSE, so blue hits first. The mode setters keep the two teams in
 * opposite roles and reset the bounce count. The point methods hand the next hit to the scorer and
 * zero the kick counters.
 */
using UnityEngine;

public class GameStatus: MonoBehaviour {
	/**
	 * game status of the game will be monitorice here
	 * */
		
	public int PointsToWin;
	public int redTeamPoints;
	public int blueTeamPoints;
	/// <summary>
	/// Start sets this to 1, overwriting any Inspector value, so the second counted bounce is the
	/// first one over the limit.
	/// </summary>
	public int MAX_BALL_BOUNCES;

	public int numberOfPlayers;

	public int ballBounces;
	public BALL_STATE ballState;
	public PLAYER_PLAY_MODE redPlayerMode;
	public PLAYER_PLAY_MODE bluePlayerMode;
	public TEAM teamToHit;

	public int redTeamKickCount;
	public int blueTeamKickCount;

	Vector3 ballNextBounce;

	void Start(){
		ResetTeamKickCounters ();
		MAX_BALL_BOUNCES = 1;
		numberOfPlayers =  2;

		redPlayerMode = PLAYER_PLAY_MODE.DEFENSE;
		bluePlayerMode = PLAYER_PLAY_MODE.KICK_OFF;
		teamToHit = TEAM.BLUE;
	}

	void Update(){
	}

	void ResetTeamKickCounters(){
		redTeamKickCount = 0;
		blueTeamKickCount = 0;
	}

	public int getRedTeamPoints() {
		return redTeamPoints;
	}

	public int getBlueTeamPoints(){
		return blueTeamPoints;
	}

	public BALL_STATE getBallState(){
		return ballState;
	}

	public int getnumberOfPlayers(){
		return numberOfPlayers;
	}

	public PLAYER_PLAY_MODE getRedPlayerMode(){
		return redPlayerMode;
	}

	public PLAYER_PLAY_MODE getBluePlayerMode(){
		return bluePlayerMode;
	}

	public int getBallBounces() {
		return ballBounces;
	}

	public Vector3 getBallNextBounce() {
		return ballNextBounce;
	}

	public TEAM getTeamToHit() {
		return teamToHit;
	}

	public void incrementBlueTeamPoints(){
		blueTeamPoints++;
		this.teamToHit = TEAM.BLUE;
		ResetTeamKickCounters ();
	}

	public void incrementRedTeamPoints(){
		redTeamPoints++;
		this.teamToHit = TEAM.RED;
		ResetTeamKickCounters ();
	}
	
	public void setBallState(BALL_STATE newBallState){
		if(this.ballState != newBallState){
			this.ballState = newBallState;
		}
	}
		
	public void setNumberOfPlayers(int numberOfPlayers){
		this.numberOfPlayers = numberOfPlayers;
	}

	/// <summary>
	/// Reads only red's mode. If red is on ATTACK or KICK_OFF, red goes to DEFENSE and blue to
	/// ATTACK. Any other red mode gives red ATTACK and blue DEFENSE. The bounce count restarts
	/// either way.
	/// </summary>
	public void setPermuteAttackDefensePlayerMode(){
		if (redPlayerMode == PLAYER_PLAY_MODE.ATTACK || redPlayerMode ==  PLAYER_PLAY_MODE.KICK_OFF) {
			this.bluePlayerMode = PLAYER_PLAY_MODE.ATTACK;
			this.redPlayerMode = PLAYER_PLAY_MODE.DEFENSE;
		} else {
			this.bluePlayerMode = PLAYER_PLAY_MODE.DEFENSE;
			this.redPlayerMode = PLAYER_PLAY_MODE.ATTACK;
		}
		ballBounces = 0;
	}

	public void setRedPlayerMode(PLAYER_PLAY_MODE newRedPLayerMode){
		if(this.redPlayerMode != newRedPLayerMode){
			this.redPlayerMode = newRedPLayerMode;

			ballBounces = 0;		
			if(redPlayerMode == PLAYER_PLAY_MODE.ATTACK || redPlayerMode == PLAYER_PLAY_MODE.KICK_OFF){
				bluePlayerMode = PLAYER_PLAY_MODE.DEFENSE;
			}
			
			if(redPlayerMode == PLAYER_PLAY_MODE.DEFENSE){
				this.bluePlayerMode = PLAYER_PLAY_MODE.ATTACK;
			}
		}
	}

	public void setBluePlayerMode(PLAYER_PLAY_MODE newBluePlayerMode){
		if (this.bluePlayerMode != newBluePlayerMode) {
			this.bluePlayerMode = newBluePlayerMode;

			ballBounces = 0;
			if(bluePlayerMode == PLAYER_PLAY_MODE.ATTACK || bluePlayerMode == PLAYER_PLAY_MODE.KICK_OFF){
				redPlayerMode = PLAYER_PLAY_MODE.DEFENSE;
			}
			
			if(bluePlayerMode == PLAYER_PLAY_MODE.DEFENSE){
				this.redPlayerMode = PLAYER_PLAY_MODE.ATTACK;
			}
		}
	}

	/// <summary>
	/// Bounces count only while the ball is not STILL. With MAX_BALL_BOUNCES at 1, the second
	/// bounce makes the count 2 and calls BallbouncesOverLimit on the GameController on the same
	/// object. Each later bounce calls it again until a mode change resets the count.
	/// </summary>
	public void setBallBouncePlusOne(){
		if (ballState != BALL_STATE.STILL) {
			ballBounces++;
			if (ballBounces > MAX_BALL_BOUNCES) {
				gameObject.transform.GetComponent<GameController> ().BallbouncesOverLimit ();
			}
		}
	}

	public void setBallNextBounce(Vector3 ballNextBounce_){
		this.ballNextBounce = ballNextBounce_;
	}

	/// <summary>
	/// The kick is counted for the team that now has to hit, not for the team that just hit.
	/// </summary>
	public void setPermuteTeamToHit(){

		if(this.teamToHit == TEAM.RED){
			this.teamToHit = TEAM.BLUE;
			blueTeamKickCount++;
		}else{
			this.teamToHit = TEAM.RED;
			redTeamKickCount++;
		}
	}

}
