/*
 * Starts a match from the court selection menu: on press it stores the chosen court in a
 * GameLoaderData object, created from a prefab when the scene has none, and keeps it across scene
 * loads. On the first game, tracked in PlayerPrefs, it shows the pre-match tutorial and waits for
 * its skip event; otherwise it shows the loading image and loads SceneDynamic asynchronously. Both
 * paths hide the court buttons.
 */
using UnityEngine;
using System.Collections;

public class nextButtonSelectionCourtMenu : tk2dButton
{

	private AsyncOperation asyncLoader;

	private GameObject TutorialObj;
	private GameObject buttons;

	public void Click(tk2dButton button)
	{
		GameObject gameLoader = GameObject.Find("GameLoaderData");
		buttons = GameObject.Find("GUIButtons").gameObject;

		if (gameLoader == null) {
			gameLoader = (GameObject)Instantiate(Resources.Load("Prefabs/Data/GameLoaderData"));
		}

		gameLoader.GetComponent<GameLoaderData>().frontonName = buttons.GetComponent<GUIButtonsSelectionCourtMenuController>().SelectedFrontonName.ToString();
		DontDestroyOnLoad (gameLoader);

		// The flag is written before the tutorial is shown, so later presses go straight to
		// loading.
		if (PlayerPrefs.GetInt("isFirstGame")!=GlobalConstants.ISFIRSTGAME)
		{
			PlayerPrefs.SetInt("isFirstGame", GlobalConstants.ISFIRSTGAME);
			ShowTutorial();
			buttons.SetActive(false);
		}
		else
		{
			ShowChargeImage();
			StartCoroutine ("LoadAsyncGameLevel");
			buttons.SetActive(false);
		}

	}

	IEnumerator LoadAsyncGameLevel(){
		asyncLoader=Application.LoadLevelAsync ("SceneDynamic");
		yield return asyncLoader;
	}

	#region Tutorial

	private void ShowTutorial()
	{
		TutorialObj = Instantiate(Resources.Load("Prefabs/menu/tutorialPrePartida")) as GameObject;
		
		SkipButton.SkipButtonPressedEvent += skipPressed;
	}
	
	//Método para saltar el tutorial
	private void skipPressed()
	{

		ShowChargeImage();
		buttons.SetActive(true);
		Destroy(TutorialObj);
		StartCoroutine ("LoadAsyncGameLevel");
		buttons.SetActive(false);

	}	
	
	#endregion

	private void ShowChargeImage()
	{
		Instantiate(Resources.Load("Prefabs/menu/ChargeImagePrefab"));

	}

	void Start ()
	{
		base.Start();
		ButtonPressedEvent += Click;
	}
	
}
