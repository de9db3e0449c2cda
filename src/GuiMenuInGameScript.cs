/*
 * The in-game score bar ("GUI_scorebar"): shows both teams' points, and GameController calls
 * ModifyResult after every point, as the pause and win menus show theirs.
 */
using UnityEngine;

public class GuiMenuInGameScript : MonoBehaviour {
	public tk2dTextMesh puntuacionBlueScript;
	public tk2dTextMesh puntuacionRedScript;

	private GameStatus gameStatus;

	void Start ()
	{
		gameStatus = GameObject.Find("GameController").GetComponent<GameStatus>();
		ModifyResult();
	}

	public void ModifyResult()
	{
		puntuacionRedScript.text = gameStatus.getRedTeamPoints().ToString();
		puntuacionBlueScript.text = gameStatus.getBlueTeamPoints().ToString();

		puntuacionRedScript.Commit();
		puntuacionBlueScript.Commit();
	}
}
