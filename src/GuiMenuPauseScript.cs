/*
 * Fills the pause menu with the localized pause title, both teams' scores and the players' names,
 * read from the GameStatus and GameController components on the scene object named GameController.
 * Start finds those components first and then runs ModifyResult and ModifyNames, which are public
 * so they can be run again to refresh the text.
 */
using UnityEngine;

public class GuiMenuPauseScript : MonoBehaviour
{
	public tk2dTextMesh gamePausedLabel;
	public tk2dTextMesh puntuacionBlueScript;
	public tk2dTextMesh puntuacionRedScript;
	public tk2dTextMesh nameBlueScript;
	public tk2dTextMesh nameRedScript;
	public tk2dTextMesh nameBlue2Script;
	public tk2dTextMesh nameRed2Script;
	
	private GameStatus gameStatus;
	private GameController gameController;
	private GameObject gameControllerObject;

	// Use this for initialization
	void Start ()
	{
		if (gamePausedLabel != null) {
			gamePausedLabel.text = LocalizationHelper.LocalizeString ("GAME_PAUSED_PAUSE").ToUpper();
			gamePausedLabel.Commit ();
		}
		// Without an object named GameController, Find returns null and this line throws, so the
		// menu only works inside a match scene.
		gameControllerObject = GameObject.Find ("GameController").gameObject;
		gameStatus = gameControllerObject.GetComponent<GameStatus>();
		gameController = gameControllerObject.GetComponent<GameController>();

		ModifyResult();
		ModifyNames();
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	/// <summary>
	/// Aplica los nombres de los jugadores al menu de pausa
	/// </summary>
	public void ModifyNames()
	{
		nameBlueScript.text = gameController.bluePlayer.name;
		nameRedScript.text = gameController.redPlayer.name ;
		nameBlueScript.Commit();
		nameRedScript.Commit();

		// The second names are written only when a blue second player exists, and the red second
		// player is then read without its own check.
		if (gameController.blueSecondPlayer != null)
		{
			nameBlue2Script.text = gameController.blueSecondPlayer.name;
			nameRed2Script.text = gameController.redSecondPlayer.name ;
			nameBlue2Script.Commit();
			nameRed2Script.Commit();
		}
	}

	/// <summary>
	/// Aplica los resultados al netu de pausa
	/// </summary>
	public void ModifyResult()
	{
		puntuacionRedScript.text = gameStatus.getRedTeamPoints().ToString();
		puntuacionBlueScript.text = gameStatus.blueTeamPoints.ToString();
		puntuacionRedScript.Commit();
		puntuacionBlueScript.Commit();
	}
	
}
