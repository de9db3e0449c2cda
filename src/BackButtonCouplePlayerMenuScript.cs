/*
 * Back button for the two-step couple player selection. In PLAYER state it fades the camera and
 * loads the gameSetUpMenu2 scene. In IA state it asks the second-player controller to return to
 * the first-player step. The Escape key runs the same click.
 */
using System;
using UnityEngine;


public class BackButtonCouplePlayerMenuScript : tk2dButton
{
	public enum SELECT_PLAYER_STATE
	{
		PLAYER,
		IA
	}
	
	/// <summary>
	/// Static, so every instance shares it. Start resets it to PLAYER, and ChangeState flips it
	/// when the controllers switch steps.
	/// </summary>
	public static SELECT_PLAYER_STATE state;
	
	public HUDCouplePlayerMenuController controller;
	public HUDCouplePlayer2MenuController controller2;
	
	public void Click(tk2dButton button)
	{
		if(state.Equals(SELECT_PLAYER_STATE.PLAYER))
		{
			Fadeout();
			Application.LoadLevel("gameSetUpMenu2");
		}
		else
		{
			controller2.backTomFirstPlayerSelection();
		}
		
	}

	private void Fadeout()
	{
		iTween.CameraFadeAdd();
		iTween.CameraFadeFrom(0.2f, 1f);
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
		
		// Unity also reports the Android back key as Escape.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Click(this);
		}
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
