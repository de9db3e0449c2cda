/*
 * Results-screen button that goes back to player selection, choosing the scene from the
 * GameLoaderData game type and mode. Presses and touches are ignored while the social feed dialog
 * shows its Facebook or Twitter menu. Pressing down recolours the sprite and bolds the label.
 * Leaving the button restores both, guarded by buttonIsPressed.
 */
using UnityEngine;

public class BotonReselectionWinMenuScript : tk2dButton 
{
	public tk2dTextMesh textLabel;
	private tk2dFontData originalFont;
	private GameLoaderData gameLoader;
	public bool buttonIsPressed = false;
	private SocialFeedDialogController socialFeedDialogController;
	private void Start()
	{
		socialFeedDialogController = GameObject.Find ("SocialFeedDialog").GetComponent<SocialFeedDialogController>();
		// Cached once in Start, so a GameLoaderData object must already exist in the scene when
		// this button starts.
		gameLoader = GameObject.Find("GameLoaderData").GetComponent<GameLoaderData>();
		originalFont = textLabel.font;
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
			Fadeout();
			// There are four cases. A simple match goes to the Mach-mode scenes and every other
			// type to the Championship ones. Individual mode picks the Individual scene, and any
			// other mode picks the Couple scene.
			if(gameLoader.gameType.Equals(GAME_TYPE.SIMPLE_MATCH)){
				if(gameLoader.gameMode.Equals(GAME_MODE.INDIVIDUAL)){
					Application.LoadLevel("selectIndividualPlayerMachMode");
				}else{
					Application.LoadLevel("selectCouplePlayerMachMode");
				}
			}else{
				if(gameLoader.gameMode.Equals(GAME_MODE.INDIVIDUAL)){
					Application.LoadLevel("selectIndividualPlayerChampionshipMode");
				}else{
					Application.LoadLevel("selectCouplePlayerChampionshipMode");
				}
			}
		}
	}


	void Fadeout() {
		iTween.CameraFadeAdd(); //If the fader object doesn't exist, this function will create one for you. It is given to the added camera and named "fadeOut"
		iTween.CameraFadeFrom(0.2f, 1f);
	}

	void OnMouseDown(){
		if(!socialFeedDialogController.showingFBMenu && !socialFeedDialogController.showingTwitterMenu){
			buttonIsPressed = true;
			MenuHelper.ChangeSpriteColour(transform.GetComponent<tk2dSprite>());
			textLabel.font =MenuHelper.LoadFont("75 bold");
			textLabel.Commit ();
		}
	}

	void OnMouseExit(){
		if(buttonIsPressed){
			MenuHelper.ChangeSpriteColour(transform.GetComponent<tk2dSprite>());
			textLabel.font = originalFont;
			textLabel.Commit();
			buttonIsPressed = false;
		}
	}
}
