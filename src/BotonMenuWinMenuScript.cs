/*
 * Results-screen button that goes back to the main menu. Presses and touches are ignored while the
 * social feed dialog shows its Facebook or Twitter menu. Pressing down recolours the sprite and
 * switches the label to the bold font, and leaving the button reverses both. buttonIsPressed makes
 * sure the reversal only follows a matching press, so the two colour toggles stay paired.
 */
using UnityEngine;

public class BotonMenuWinMenuScript : tk2dButton 
{
	public tk2dTextMesh text;
	private tk2dFontData originalFont;
	bool buttonIsPressed = false;
	private SocialFeedDialogController socialFeedDialogController;

	private void Start()
	{
		socialFeedDialogController = GameObject.Find ("SocialFeedDialog").GetComponent<SocialFeedDialogController>();
		// Kept so OnMouseExit can put back the label's starting font.
		originalFont = text.font;
		scaleOnOver = false;
		base.Start();
		ButtonPressedEvent += this.Click;
	}

	private void Update()
	{
		base.Update();
	}
	
	public void Click(tk2dButton button){
		if(!socialFeedDialogController.showingFBMenu && !socialFeedDialogController.showingTwitterMenu){
			Time.timeScale = 1;
			Application.LoadLevel("principalMenu");
		}
	}

	void OnMouseDown(){
		if(!socialFeedDialogController.showingFBMenu && !socialFeedDialogController.showingTwitterMenu){
			buttonIsPressed = true;
			MenuHelper.ChangeSpriteColour(transform.GetComponent<tk2dSprite>());
			text.font = MenuHelper.LoadFont("75 bold");
			text.Commit ();
		}
	}

	void OnMouseExit(){
		if(buttonIsPressed){
			MenuHelper.ChangeSpriteColour(transform.GetComponent<tk2dSprite>());
			text.font = originalFont;
			text.Commit();
			buttonIsPressed = false;
		}
	}

}
