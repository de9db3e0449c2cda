/*
 * Next button for individual championship selection, which confirms the shown player. When the
 * isFirstGame preference differs from GlobalConstants.ISFIRSTGAME, it stores that value and shows
 * the tutorial prefab instead, confirming once SkipButton's static event fires.
 */
using UnityEngine;


public class NextButtonIndividualPlayerChampionshipMenuScript : tk2dButton
{
	public HUDIndividualPlayerChampionshipMenuController controller;
	private GameObject TutorialObj;
	private GameObject MenuObj;

	public void Click(tk2dButton button)
	{
		Debug.Log("OK");
		if (PlayerPrefs.GetInt ("isFirstGame") != GlobalConstants.ISFIRSTGAME) 
		{
				PlayerPrefs.SetInt ("isFirstGame", GlobalConstants.ISFIRSTGAME);
				ShowTutorial ();
		}else{
			controller.ConfirmSelectedPlayer ();
		}
	}

	private void ShowTutorial(){
		TutorialObj = (GameObject)GameObject.Instantiate (Resources.Load ("Prefabs/menu/tutorialPrePartida"));
		MenuObj = GameObject.Find("SelectionIndividualChampionshipPlayerMenu");
		SkipButton.SkipButtonPressedEvent += skipPressed;
	}

	// Use this for initialization
	void Start ()
	{
		base.Start ();
		ButtonPressedEvent += Click;	
	}
	
	void skipPressed(){
		// Removes the tutorial and makes the menu found by name active before confirming.
		GameObject.Destroy(TutorialObj);
		MenuObj.SetActive (true);
		controller.ConfirmSelectedPlayer ();
	}
	// Update is called once per frame
	void Update () 
	{
		base.Update();
	}
}
