/*
 * Next button for couple player selection. In PLAYER state it confirms the first pick. In IA state
 * it confirms the pair, showing a tutorial first when the isFirstGame preference is not yet
 * GlobalConstants.ISFIRSTGAME.
 */
using System;
using UnityEngine;


public class NextButtonCouplePlayerMenuScript : tk2dButton
{
	public enum SELECT_PLAYER_STATE
	{
		PLAYER,
		IA
	}
	
	public static SELECT_PLAYER_STATE state;
	
	public HUDCouplePlayerMenuController controller;
	public HUDCouplePlayer2MenuController controller2;
	private GameObject TutorialObj;
	private GameObject MenuObj;

	public void Click(tk2dButton button)
	{
		if(state.Equals(SELECT_PLAYER_STATE.PLAYER))
		{
			controller.confirmFirstPlayerSelection();
		}
		else 
		{
			if (PlayerPrefs.GetInt ("isFirstGame") != GlobalConstants.ISFIRSTGAME) 
			{
				// The flag is stored before the tutorial opens, so later clicks confirm directly.
				PlayerPrefs.SetInt ("isFirstGame", GlobalConstants.ISFIRSTGAME);
				ShowTutorial ();
			}else{
				controller2.ConfirmSelectedPlayers ();
			}
			
		}
	}

	private void ShowTutorial(){
		TutorialObj = (GameObject)GameObject.Instantiate (Resources.Load ("Prefabs/menu/tutorialPrePartida"));
		// Hides the selection menu while the tutorial prefab is up. skipPressed runs when the
		// static SkipButton event fires.
		MenuObj = GameObject.Find("SelectionPlayerCoupleChampionshipMenu");
		MenuObj.SetActive(false);
		SkipButton.SkipButtonPressedEvent += skipPressed;
	}

	void skipPressed(){
		GameObject.Destroy(TutorialObj);
		MenuObj.SetActive (true);
		// The menu is active during ConfirmSelectedPlayers and hidden again after it returns.
		controller2.ConfirmSelectedPlayers ();
		MenuObj.SetActive (false);
	}
	// Use this for initialization
	void Start ()
	{
		state = SELECT_PLAYER_STATE.PLAYER;
		base.Start ();
		ButtonPressedEvent += Click;	
	}
	
	// Update is called once per frame
	void Update () 
	{
		base.Update();
	}

	public void ChangeState()
	{
		if(state.Equals(SELECT_PLAYER_STATE.PLAYER))
		{
			state = SELECT_PLAYER_STATE.IA;
		}
		else
		{
			state = SELECT_PLAYER_STATE.PLAYER;
		}
	}
}
