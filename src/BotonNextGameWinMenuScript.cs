/*
 * Results-screen button that starts the next game. A simple match reloads SceneDynamic; any other
 * game type fades the camera and loads ChampionshipScene, and keeps the GameLoaderData object
 * alive across the load. Presses and touches are ignored while the social feed dialog shows its
 * Facebook or Twitter menu, and the press and exit handlers toggle sprite colour and label font in
 * pairs.
 */
using UnityEngine;

public class BotonNextGameWinMenuScript : tk2dButton 
{
	public tk2dTextMesh textLabel;
	private tk2dFontData originalFont;
	bool buttonIsPressed = false;
	private SocialFeedDialogController socialFeedDialogController;
	private void Start() {
		socialFeedDialogController = GameObject.Find ("SocialFeedDialog").GetComponent<SocialFeedDialogController>();
		originalFont = textLabel.font;
		scaleOnOver = false;
		base.Start();
		ButtonPressedEvent += this.ClickNext;
	}

	private void Update()
	{
		base.Update();
	}

	public void ClickNext(tk2dButton button){

		if(!socialFeedDialogController.showingFBMenu && !socialFeedDialogController.showingTwitterMenu){


		GameLoaderData gameLoader = GameObject.Find("GameLoaderData").GetComponent<GameLoaderData>();
		Time.timeScale = 1;
		if(gameLoader.gameType ==GAME_TYPE.SIMPLE_MATCH){
			Debug.Log("reload "+gameLoader.gameType);
			Application.LoadLevel("SceneDynamic");
		}else{
			Debug.Log("reload champi "+gameLoader.gameType);
			// Without this the loader object, which holds the game type and mode, would be
			// destroyed when the championship scene loads.
			DontDestroyOnLoad(gameLoader);
			Fadeout();
			Application.LoadLevel("ChampionshipScene");
		}
		}
	}
	private void Fadeout() {
		iTween.CameraFadeAdd(); //If the fader object doesn't exist, this function will create one for you. It is given to the added camera and named "fadeOut"
		iTween.CameraFadeFrom(0.2f, 1f);
	}

	/// <summary>
	/// Press feedback only applies when no social menu is open. buttonIsPressed lets OnMouseExit
	/// undo it exactly once.
	/// </summary>
	void OnMouseDown(){
		if(!socialFeedDialogController.showingFBMenu && !socialFeedDialogController.showingTwitterMenu){
			buttonIsPressed = true;
			MenuHelper.ChangeSpriteColour(transform.GetComponent<tk2dSprite>());
			textLabel.font = MenuHelper.LoadFont("75 bold");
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
