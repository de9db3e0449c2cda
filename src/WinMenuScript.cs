/*
 * Sets up the results screen. It localizes the labels, keeps the win or lose background by score,
 * and decides what the next-game button offers. Start must find GameController before
 * SelectBackrowndImage reads the points, and GameLoaderData before DontShowNextGameButton reads
 * the game type.
 */
using UnityEngine;

public class WinMenuScript : MonoBehaviour {
	public GameObject backgrownd_lose;
	public GameObject backgrownd_win;
	public GameObject nextGameButton;

	public tk2dTextMesh shareFacebookLabel;
	public tk2dTextMesh shareTwitterLabel;
	public tk2dTextMesh menuLabel;
	public tk2dTextMesh reselectionLabel;
	public tk2dTextMesh nextGameLabel;
	public tk2dTextMesh resultLabel;

	private GameLoaderData gameLoader;
	public GameStatus status;



	void Start(){
		SetTextLabels ();
		status = (GameStatus) GameObject.Find("GameController").GetComponent("GameStatus");
		Debug.Log("encima del select image");

		SelectBackrowndImage();
		gameLoader = GameObject.Find("GameLoaderData").GetComponent<GameLoaderData>();
		DontShowNextGameButton();
	}

	void SetTextLabels ()
	{
		menuLabel.text = LocalizationHelper.LocalizeString ("RESULTS_SCENE_MENU").ToUpper();
		menuLabel.Commit ();
		resultLabel.text = LocalizationHelper.LocalizeString ("RESULTS_SCENE_RESULT").ToUpper();
		resultLabel.Commit ();
		reselectionLabel.text = LocalizationHelper.LocalizeString ("RESULTS_SCENE_RE_SELECTION").ToUpper();
		reselectionLabel.Commit ();
		nextGameLabel.text = LocalizationHelper.LocalizeString ("RESULTS_SCENE_NEXT_GAME").ToUpper();
		nextGameLabel.Commit ();
		// Both share buttons show the same localized share text.
		shareFacebookLabel.text = LocalizationHelper.LocalizeString ("RESULTS_SCENE_SHARE").ToUpper();
		shareFacebookLabel.Commit ();
		shareTwitterLabel.text = LocalizationHelper.LocalizeString ("RESULTS_SCENE_SHARE").ToUpper();
		shareTwitterLabel.Commit ();
	}
	
	public void SelectBackrowndImage()
	{
		Debug.Log("dentro del select image");
		// A tie counts as a loss. For example, blue 2 and red 2 destroys the win background and
		// keeps the lose one.
		if(status.getBlueTeamPoints() <= status.getRedTeamPoints()){
			
			Destroy(backgrownd_win);
		}
		else{
			
			Destroy(backgrownd_lose);
		}
	}

	private void DontShowNextGameButton()
	{
			// In a tournament the next-game button shows only when blue has more points. Any other
			// game type keeps the button and relabels it as play again.
			if (gameLoader.gameType.Equals(GAME_TYPE.TOURNAMENT))
			{
				if(status.getBlueTeamPoints() > status.getRedTeamPoints()){
					nextGameButton.gameObject.SetActive(true);
				}else{
					nextGameButton.gameObject.SetActive(false);
				}
			}else{
				nextGameLabel.text = LocalizationHelper.LocalizeString ("RESULTS_SCENE_PLAY_AGAIN").ToUpper();
				nextGameLabel.Commit ();
			}
	}
}
