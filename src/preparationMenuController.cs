/*
 * Holds the three choices of the match preparation menu: computer difficulty, single or doubles
 * mode, and points to win. Each option button forwards its press to one of the click methods,
 * which compares the current value with the other options and, when the choice changes, swaps the
 * look of the previously chosen and newly chosen button through ChangeButtonSpriteAndLabel before
 * storing the new value. The next button reads the public fields and calls confirmSelection to
 * load the matching player selection scene.
 */
using UnityEngine;

public class preparationMenuController : MonoBehaviour
{
	public tk2dSprite difficultButton;
	public tk2dSprite easyButton;
	public tk2dSprite mediumButton;
	public tk2dSprite individualButton;
	public tk2dSprite doublesButton;
	public tk2dSprite fivePointsButton;
	public tk2dSprite tenPointsButton;
	public tk2dSprite twentyPointsButton ;

	public tk2dTextMesh difficultLabel;
	public tk2dTextMesh easyLabel;
	public tk2dTextMesh mediumLabel;
	public tk2dTextMesh individualLabel;
	public tk2dTextMesh doublesLabel;
	public tk2dTextMesh fivePointsLabel;
	public tk2dTextMesh  tenPointsLabel;
	public tk2dTextMesh twentyPointsLabel ;


	public IA_TYPES iADificulty ;

	public GameMode gameMode; 
	public int points;
	public enum GameMode {
		INDIVIDUAL, COUPLES
	};
	// Use this for initialization
	void Start ()
	{
		SetUpTextLabels ();
		// These defaults override inspector values, and the buttons must start out looking like
		// easy, single and minimum points, because clicks only swap the look of two buttons and
		// never set it outright.
		iADificulty = IA_TYPES.EASY;
		gameMode = GameMode.INDIVIDUAL;
		points = GlobalConstants.POINT_TO_WIN_MIN;
	}

	/// <summary>
	/// Writes each localized text upper-cased and commits it so the change shows on the label.
	/// </summary>
	void SetUpTextLabels(){
		difficultLabel.text = LocalizationHelper.LocalizeString ("GAME_SET_UP_HARD").ToUpper();
		difficultLabel.Commit ();
		easyLabel.text = LocalizationHelper.LocalizeString ("GAME_SET_UP_EASY").ToUpper();
		easyLabel.Commit ();
		mediumLabel.text = LocalizationHelper.LocalizeString ("GAME_SET_UP_MEDIUM").ToUpper();
		mediumLabel.Commit ();
		individualLabel.text = LocalizationHelper.LocalizeString ("GAME_SET_UP_SINGLE_MODE").ToUpper();
		individualLabel.Commit ();
		doublesLabel.text = LocalizationHelper.LocalizeString ("GAME_SET_UP_COUPLE_MODE").ToUpper();
		doublesLabel.Commit ();
		fivePointsLabel.text = LocalizationHelper.LocalizeString ("GAME_SET_UP_FIVE").ToUpper();
		fivePointsLabel.Commit ();
		tenPointsLabel.text = LocalizationHelper.LocalizeString ("GAME_SET_UP_TEN").ToUpper();
		tenPointsLabel.Commit ();
		twentyPointsLabel.text = LocalizationHelper.LocalizeString ("GAME_SET_UP_TEWNTYTWO").ToUpper();
		twentyPointsLabel.Commit ();
	}

	public void clickIndividual()
	{
		// Nothing happens when single mode is already chosen, so a second press on the same button
		// leaves both buttons as they are.
		if (gameMode.Equals(GameMode.COUPLES)){

			ChangeButtonSpriteAndLabel (individualButton, individualLabel);
			ChangeButtonSpriteAndLabel (doublesButton, doublesLabel);
			gameMode = GameMode.INDIVIDUAL; 
		}
	}
	
	public void clickCouple()
	{
		if (gameMode.Equals(GameMode.INDIVIDUAL)){
			
			ChangeButtonSpriteAndLabel (individualButton, individualLabel);
			ChangeButtonSpriteAndLabel (doublesButton, doublesLabel);
			gameMode = GameMode.COUPLES; 
		}
	}

	public void clickEasy()
	{
		// For example, with MEDIUM chosen, a press on easy swaps the easy and medium buttons and
		// stores EASY; with EASY already chosen neither branch runs.
		if (iADificulty.Equals(IA_TYPES.HARD)){

			ChangeButtonSpriteAndLabel(easyButton, easyLabel);
			ChangeButtonSpriteAndLabel (difficultButton, difficultLabel);
			iADificulty = IA_TYPES.EASY;
		} else if(iADificulty.Equals(IA_TYPES.MEDIUM)){

			ChangeButtonSpriteAndLabel(easyButton, easyLabel);
			ChangeButtonSpriteAndLabel (mediumButton, mediumLabel);
			iADificulty = IA_TYPES.EASY;
		}
	}

	
	public void clickMedium()
	{
		if (iADificulty.Equals(IA_TYPES.HARD)){
			
			ChangeButtonSpriteAndLabel (mediumButton, mediumLabel);
			ChangeButtonSpriteAndLabel (difficultButton, difficultLabel);
			iADificulty = IA_TYPES.MEDIUM;
		} else if(iADificulty.Equals(IA_TYPES.EASY)){
			
			ChangeButtonSpriteAndLabel (mediumButton, mediumLabel);
			ChangeButtonSpriteAndLabel (easyButton, easyLabel);
			iADificulty = IA_TYPES.MEDIUM;
		}
	}

	
	public void clickDifficult()
	{
		if (iADificulty.Equals(IA_TYPES.EASY)){
			
			ChangeButtonSpriteAndLabel (difficultButton, difficultLabel);
			ChangeButtonSpriteAndLabel (easyButton, easyLabel);
			iADificulty = IA_TYPES.HARD;
		} else if(iADificulty.Equals(IA_TYPES.MEDIUM)){
			
			ChangeButtonSpriteAndLabel (difficultButton, difficultLabel);
			ChangeButtonSpriteAndLabel (mediumButton, mediumLabel);
			iADificulty = IA_TYPES.HARD;
		}
	}
	
	/// <summary>
	/// The points buttons follow the same rule with the GlobalConstants values: with
	/// POINT_TO_WIN_MAX chosen, a press on five swaps twentyPointsButton and fivePointsButton and
	/// sets POINT_TO_WIN_MIN.
	/// </summary>
	public void clickFiveButton()
	{
		if (points.Equals(GlobalConstants.POINT_TO_WIN_MEDIUM)){

			ChangeButtonSpriteAndLabel (tenPointsButton, tenPointsLabel);
			ChangeButtonSpriteAndLabel (fivePointsButton, fivePointsLabel);
			points = GlobalConstants.POINT_TO_WIN_MIN; 
		} else if(points.Equals(GlobalConstants.POINT_TO_WIN_MAX)){
			
			ChangeButtonSpriteAndLabel (twentyPointsButton, twentyPointsLabel);
			ChangeButtonSpriteAndLabel (fivePointsButton, fivePointsLabel);
			points = GlobalConstants.POINT_TO_WIN_MIN; 
		}
	}

	public void clickTenButton()
	{
		if (points.Equals(GlobalConstants.POINT_TO_WIN_MIN)){
			
			ChangeButtonSpriteAndLabel (tenPointsButton, tenPointsLabel);
			ChangeButtonSpriteAndLabel (fivePointsButton, fivePointsLabel);
			points = GlobalConstants.POINT_TO_WIN_MEDIUM;
		} else if(points.Equals(GlobalConstants.POINT_TO_WIN_MAX)){

			ChangeButtonSpriteAndLabel (tenPointsButton, tenPointsLabel);
			ChangeButtonSpriteAndLabel (twentyPointsButton, twentyPointsLabel);
			points = GlobalConstants.POINT_TO_WIN_MEDIUM;
		}
	}

	public void clickTwentyTwoButton()
	{
		if (points.Equals(GlobalConstants.POINT_TO_WIN_MIN)){
						
			ChangeButtonSpriteAndLabel (twentyPointsButton, twentyPointsLabel);
			ChangeButtonSpriteAndLabel (fivePointsButton, fivePointsLabel);
			points = GlobalConstants.POINT_TO_WIN_MAX;
		} else if(points.Equals(GlobalConstants.POINT_TO_WIN_MEDIUM)){
			
			ChangeButtonSpriteAndLabel (twentyPointsButton, twentyPointsLabel);
			ChangeButtonSpriteAndLabel (tenPointsButton, tenPointsLabel);
			points = GlobalConstants.POINT_TO_WIN_MAX;
		}
	}

	/// <summary>
	/// Recolours the sprite through MenuHelper and flips the label font between 75 bold and 65
	/// medium by checking the loaded font's name, which carries a data suffix; a label in any other
	/// font keeps it.
	/// </summary>
	public void ChangeButtonSpriteAndLabel(tk2dSprite button, tk2dTextMesh textLabel){
				
		MenuHelper.ChangeSpriteColour (button.transform.GetComponent<tk2dSprite> ());
		if (textLabel.font.name.Equals ("75 bolddata")) {
			textLabel.font = MenuHelper.LoadFont ("65 medium");
		} else if (textLabel.font.name.Equals ("65 mediumdata")) {
			textLabel.font = MenuHelper.LoadFont ("75 bold");
		}
		textLabel.Commit ();
	}


	public void confirmSelection(){
		Fadeout ();
		// Any mode other than INDIVIDUAL loads the couples player selection scene.
		if (gameMode.Equals(GameMode.INDIVIDUAL)){

			Application.LoadLevel("selectIndividualPlayerMachMode");
			
		} else {

			Application.LoadLevel("selectCouplePlayerMachMode");
		}

	}

	private void Fadeout(){
		iTween.CameraFadeAdd ();
		iTween.CameraFadeFrom (0.2f, 1);
	}
	
}
