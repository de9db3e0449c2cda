/*
 * Each court button on the selection menu, when pressed down, turns its own GameObject name into a
 * FRONTON_NAMES value and hands its sprite, court and label to the controller on the GUIButtons
 * object.
 */
using UnityEngine;
using System;

public class frontonButtonsSelectionCourtMenu : tk2dButton
{
	
	public tk2dTextMesh textLabel;
	private GUIButtonsSelectionCourtMenuController guiController;
	private FRONTON_NAMES frontonName;
	
	// Use this for initialization
	void Start ()
	{
		scaleOnOver = false;
		guiController = GameObject.Find("GUIButtons").GetComponent<GUIButtonsSelectionCourtMenuController>();
		base.Start();
		ButtonPressedEvent += Click;
	}
	
	// Update is called once per frame
	void Update ()
	{
		base.Update();
	}
	public void Click(tk2dButton button)
	{
		
	}
	
	void OnMouseDown()
	{
		frontonName = (FRONTON_NAMES) Enum.Parse(typeof(FRONTON_NAMES), name, true);
		guiController.userSelectedFronton (GetComponent<tk2dSprite> (),frontonName, textLabel);
		
	}
	
}
