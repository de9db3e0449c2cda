/*
 * Fills the results screen with the final score and player names. Start takes GameStatus and
 * GameController from the GameController object. It then writes each team's points and player
 * names into the text meshes, committing each one so the new text is rendered.
 */
using UnityEngine;

public class GuiMenuWinScript : MonoBehaviour {
	public tk2dTextMesh puntuacionBlueScript;
	public tk2dTextMesh puntuacionRedScript;
	public tk2dTextMesh nameBlueScript;
	public tk2dTextMesh nameRedScript;
	public tk2dTextMesh nameBlue2Script;
	public tk2dTextMesh nameRed2Script;

	private GameStatus gameStatus;
	private GameController gameController;

	void Start () 
	{
		GameObject gameControllerObject = GameObject.Find("GameController");
		gameStatus = gameControllerObject.GetComponent<GameStatus>();
		gameController =  gameControllerObject.GetComponent<GameController>();
		
		ModifyResult();
		ModifyNames();
	}

	public void ModifyResult()
	{
		puntuacionRedScript.text = gameStatus.getRedTeamPoints().ToString();
		puntuacionBlueScript.text = gameStatus.getBlueTeamPoints().ToString();

		puntuacionRedScript.Commit();
		puntuacionBlueScript.Commit();
	}

	public void ModifyNames()
	{	
		nameBlueScript.text = gameController.bluePlayer.name;
		nameRedScript.text = gameController.redPlayer.name;
		
		nameBlueScript.Commit();
		nameRedScript.Commit();
		
		// Second names are written only when a blue second player exists, and the red second
		// player is then read as well.
		if (gameController.blueSecondPlayer != null)
		{
		nameBlue2Script.text = gameController.blueSecondPlayer.name;
		nameRed2Script.text = gameController.redSecondPlayer.name;
		
		nameBlue2Script.Commit();
		nameRed2Script.Commit();
		}
	}
}
