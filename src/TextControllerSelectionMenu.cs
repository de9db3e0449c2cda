/*
 * Fills the four stat caption labels of the selection menu with localized, uppercased strings once
 * at Start. Each Commit makes tk2dTextMesh rebuild its mesh with the new text.
 */
using UnityEngine;

public class TextControllerSelectionMenu : MonoBehaviour {

	public tk2dTextMesh enduranceLabel;
	public tk2dTextMesh powerLabel;
	public tk2dTextMesh skillLabel;
	public tk2dTextMesh speedLabel;

	// Use this for initialization
	private void Start ()
	{
		enduranceLabel.text = LocalizationHelper.LocalizeString ("PLAYER_SELECTION_ENDURANCE").ToUpper ();
		enduranceLabel.Commit ();

		powerLabel.text = LocalizationHelper.LocalizeString ("PLAYER_SELECTION_POWER").ToUpper ();
		powerLabel.Commit ();

		skillLabel.text = LocalizationHelper.LocalizeString ("PLAYER_SELECTION_SKILL").ToUpper ();
		skillLabel.Commit ();

		speedLabel.text = LocalizationHelper.LocalizeString ("PLAYER_SELECTION_SPEED").ToUpper ();
		speedLabel.Commit ();
	}

	// Update is called once per frame
	private void Update ()
	{
	
	}
}
