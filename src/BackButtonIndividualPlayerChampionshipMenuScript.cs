/*
 * Back button for the individual championship player selection: a click, or the Escape key polled
 * each frame, fades the camera and loads the gameSetUpMenu2 scene.
 */
using UnityEngine;


public class BackButtonIndividualPlayerChampionshipMenuScript : tk2dButton
{
	public HUDIndividualPlayerChampionshipMenuController controller;
	
	public void Click(tk2dButton button)
	{
		Fadeout ();
		Application.LoadLevel("gameSetUpMenu2");
	}
	
	private void Fadeout()
	{
		iTween.CameraFadeAdd();
		iTween.CameraFadeFrom(0.2f, 1f);
	}
	
	// Use this for initialization
	void Start ()
	{
		base.Start ();
		ButtonPressedEvent += Click;	
	}
	
	// Update is called once per frame
	void Update () 
	{
		base.Update();
		
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Click(this);
		}
	}
}
