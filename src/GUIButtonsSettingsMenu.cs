/*
 * Drives the settings screen: three language buttons, a music toggle and a sound-effects toggle,
 * whose sprite colour, label font and localized text follow Settings.Instance. Awake fills the
 * labels and marks the saved language and toggle states. After that, SettingsButtons calls
 * ConfirmSelection with its object name on every press. actualLanguage and actualLanguageLabel
 * track the highlighted language button, so a switch can turn the new one on and the old one off.
 * Each change is saved at once. back either returns to the main menu or, inside a game, closes
 * this overlay and reopens the pause menu.
 */
using UnityEngine;

public class GUIButtonsSettingsMenu : MonoBehaviour {
	/// <summary>
	/// Cached selection that ConfirmSelection compares against, so pressing the current language
	/// changes nothing.
	/// </summary>
	LANGUGE language;
	public tk2dSprite spanishButton;
	public tk2dSprite basqueButton;
	public tk2dSprite englishButton;
	public tk2dSprite musicButton;
	public tk2dSprite musicEfectsButton;
	public tk2dTextMesh  spanishButtonLabel;
	public tk2dTextMesh  basqueButtonLabel;
	public tk2dTextMesh  englishButtonLabel;
	public tk2dTextMesh  musicLabel;
	public tk2dTextMesh  musicEfectsLabel;
	/// <summary>
	/// The language button and label now shown as selected. SetUpLanguageButton sets them, and each
	/// language switch replaces them.
	/// </summary>
	tk2dSprite actualLanguage;
	tk2dTextMesh  actualLanguageLabel;
	public void Awake(){
		SetUpTextLabels ();
		SetUpLanguageButton ();
		SetUpMusicButton ();
		SetUpMusicEffectsButton ();
	}

	/// <summary>
	/// Called again after a language change so every label shows in the new language. The music and
	/// effects labels follow their current on/off state.
	/// </summary>
	private void SetUpTextLabels(){
				spanishButtonLabel.text = LocalizationHelper.LocalizeString ("SETTINGS_MENU_SPANISH").ToUpper();
				spanishButtonLabel.Commit ();
				basqueButtonLabel.text = LocalizationHelper.LocalizeString ("SETTINGS_MENU_BASQUE").ToUpper();
				basqueButtonLabel.Commit ();
				englishButtonLabel.text = LocalizationHelper.LocalizeString ("SETTINGS_MENU_ENGLISH").ToUpper();
				englishButtonLabel.Commit ();
				SetUpMusicTextLabel();
		SetUpMusicEffectsTextLabel();
	}

	private void SetUpMusicTextLabel(){
		if(Settings.Instance.MusicIsOn){
			musicLabel.text = LocalizationHelper.LocalizeString("SETTINGS_MENU_MUSIC_ON").ToUpper();
			musicLabel.Commit ();
		}else{
			musicLabel.text = LocalizationHelper.LocalizeString ("SETTINGS_MENU_MUSIC_OFF").ToUpper();
			musicLabel.Commit ();
		}
	}
	private void SetUpMusicEffectsTextLabel(){
		if(Settings.Instance.SoundEffectsAreOn){
			musicEfectsLabel.text = LocalizationHelper.LocalizeString("SETTINGS_MENU_SOUND_EFFECTS_ON").ToUpper();
			musicEfectsLabel.Commit ();
		}else{
			musicEfectsLabel.text = LocalizationHelper.LocalizeString ("SETTINGS_MENU_SOUND_EFFECTS_OFF").ToUpper();
			musicEfectsLabel.Commit ();
		}
	}
	/// <summary>
	/// Any language other than Spanish or Basque falls back to the English button.
	/// ChangeButtonSpriteAndLabel flips colour and font from whatever they are, so the chosen
	/// button ends up highlighted only if it starts unhighlighted.
	/// </summary>
	private void SetUpLanguageButton(){
		language = Settings.Instance.SelectedLanguage;
		if(language.Equals(LANGUGE.SPANISH)){
			actualLanguage = spanishButton;
			actualLanguageLabel = spanishButtonLabel;
		}else if(language.Equals(LANGUGE.BASQUE)){
			actualLanguage = basqueButton;
			actualLanguageLabel = basqueButtonLabel;
		}else{
			actualLanguage = englishButton;
			actualLanguageLabel = englishButtonLabel;
		}
		ChangeButtonSpriteAndLabel (actualLanguage, actualLanguageLabel);
	}

	/// <summary>
	/// On means the red sprite with the bold font, and off means the black sprite with the medium
	/// font. SelectTheSpriteColour leaves a sprite that already matches untouched.
	/// </summary>
	private void SetUpMusicButton(){
		if(Settings.Instance.MusicIsOn){
			SelectTheSpriteColour(musicButton,"Rojo");
			musicLabel.font =  MenuHelper.LoadFont("75 bold");
			musicLabel.Commit();
		}else{
			SelectTheSpriteColour(musicButton,"Negro");
			musicLabel.font =  MenuHelper.LoadFont("65 medium");
			musicLabel.Commit();
		}
	}

	private void SetUpMusicEffectsButton(){
		if(Settings.Instance.SoundEffectsAreOn){
			SelectTheSpriteColour(musicEfectsButton,"Rojo");
			musicEfectsLabel.font =  MenuHelper.LoadFont("75 bold");
			musicEfectsLabel.Commit();
		}else{
			SelectTheSpriteColour(musicEfectsButton,"Negro");
			musicEfectsLabel.font =  MenuHelper.LoadFont("65 medium");
			musicEfectsLabel.Commit();
		}
	}
	
	/// <summary>
	/// Toggles the sprite only when its current sprite name lacks the colour word. For example,
	/// asking for "Rojo" on a sprite whose name has no "Rojo" calls ChangeSpriteColour once, and a
	/// name already containing it is left alone.
	/// </summary>
	public void SelectTheSpriteColour(tk2dSprite button,string colour){
		string spriteName = button.CurrentSprite.name;
		if(!spriteName.Contains(colour)){
			MenuHelper.ChangeSpriteColour(button);
		}
	}

	/// <summary>
	/// name is the pressed button's game object name, and unrecognised names fall through to
	/// default with no effect.
	/// </summary>
	public void ConfirmSelection(string name,tk2dSprite buttonPressed,tk2dTextMesh buttonText){
		switch(name){
			case "Castellano":
			if(!language.Equals(LANGUGE.SPANISH)){
				// The pressed button is flipped on, then the previous one off, before both
				// tracking fields and the saved setting move to the new language.
				ChangeButtonSpriteAndLabel(buttonPressed,buttonText);
				ChangeButtonSpriteAndLabel(actualLanguage,actualLanguageLabel);
				actualLanguage = buttonPressed;
				actualLanguageLabel = buttonText;
				language = LANGUGE.SPANISH;
				Settings.Instance.SelectedLanguage = language;
				Settings.Instance.save ();
				SetUpTextLabels();
			}
				break;
			case "Euskera":
			if(!language.Equals(LANGUGE.BASQUE)){
				ChangeButtonSpriteAndLabel(buttonPressed,buttonText);
				ChangeButtonSpriteAndLabel(actualLanguage,actualLanguageLabel);
				actualLanguage = buttonPressed;
				actualLanguageLabel = buttonText;
				language = LANGUGE.BASQUE;
				Settings.Instance.SelectedLanguage = language;
				Settings.Instance.save ();
				SetUpTextLabels();
			}
				break;
			case "Ingles":
			if(!language.Equals(LANGUGE.ENGLISH)){
				ChangeButtonSpriteAndLabel(buttonPressed, buttonText);
				ChangeButtonSpriteAndLabel(actualLanguage,actualLanguageLabel);
				actualLanguage = buttonPressed;
				actualLanguageLabel = buttonText;
				language = LANGUGE.ENGLISH;
				Settings.Instance.SelectedLanguage = language;
				Settings.Instance.save ();
				SetUpTextLabels();
			}
				break;
			case "Music":
			// Reads the current setting, flips sprite, font and text to the opposite state, then
			// stores the opposite value and saves.
			if(Settings.Instance.MusicIsOn){
				ChangeMusicSpriteAndLabel(buttonPressed, buttonText,LocalizationHelper.LocalizeString  ("SETTINGS_MENU_MUSIC_OFF").ToUpper());
				Settings.Instance.MusicIsOn = false;
				GlobalData.Instance.menuMusic.stop();
				Settings.Instance.save ();
			}else{
				ChangeMusicSpriteAndLabel(buttonPressed, buttonText,LocalizationHelper.LocalizeString  ("SETTINGS_MENU_MUSIC_ON").ToUpper());
				Settings.Instance.MusicIsOn = true;
				// Music restarts from here only on the standalone settings scene, and elsewhere
				// only the setting changes.
				if(Application.loadedLevelName =="SettingsMenu"){
				GlobalData.Instance.menuMusic =AudioManager.Instance.playAudio(AUDIOS.MUSICAINTRO,1,15,true,false,null,0);
				}
				Settings.Instance.save ();
			}

				break;
			case "SoundEffects":
			if(Settings.Instance.SoundEffectsAreOn){
				ChangeMusicSpriteAndLabel(buttonPressed, buttonText,LocalizationHelper.LocalizeString  ("SETTINGS_MENU_SOUND_EFFECTS_OFF").ToUpper());
				Settings.Instance.SoundEffectsAreOn = false;
				// Turning effects off inside the game scene also stops every audio currently
				// playing through AudioManager.
				if(Application.loadedLevelName.Equals("SceneDynamic")){
				AudioManager.Instance.stopAllAudios();
				}
				Settings.Instance.save ();
			}else{
				ChangeMusicSpriteAndLabel(buttonPressed, buttonText,LocalizationHelper.LocalizeString  ("SETTINGS_MENU_SOUND_EFFECTS_ON").ToUpper());
				Settings.Instance.SoundEffectsAreOn = true;
				Debug.Log("encender los efectos de sonido");
				Settings.Instance.save ();
			}
				break;
			case "back":
			Settings.Instance.save ();
			if(Application.loadedLevelName.Equals ("SettingsMenu")){
				Application.LoadLevel("principalMenu");
			}else{
				// Outside the SettingsMenu scene this menu is an overlay. It destroys itself,
				// refreshes the in-game menu labels for a possibly new language, then recreates
				// the pause menu prefab.
				Destroy(gameObject);
				GameObject gameController = GameObject.Find("GameController");
				MenuInGameTextButtonsController menuTextController = gameController.GetComponentInChildren<MenuInGameTextButtonsController>();
				menuTextController.SetUpTextLabels();			
				Instantiate(Resources.Load("prefabs/menu/menupause") );
			}
				break;
			default:
				break;	
		}
	}


	/// <summary>
	/// Flips a button's look by toggling its sprite colour and swapping the label between the bold
	/// and medium fonts. The fonts are matched by their loaded names "75 bolddata" and "65
	/// mediumdata", and any other font is kept.
	/// </summary>
	public void ChangeButtonSpriteAndLabel(tk2dSprite button, tk2dTextMesh textLabel){
		MenuHelper.ChangeSpriteColour(button.transform.GetComponent<tk2dSprite>());
		if(textLabel.font.name.Equals("75 bolddata"))
		{
			textLabel.font = MenuHelper.LoadFont("65 medium");
		}else if(textLabel.font.name.Equals("65 mediumdata")){
			textLabel.font = MenuHelper.LoadFont("75 bold");
		}
		textLabel.Commit ();
	}

	/// <summary>
	/// Does the same flip as ChangeButtonSpriteAndLabel, and also replaces the label text with the
	/// given on/off string.
	/// </summary>
	private void ChangeMusicSpriteAndLabel(tk2dSprite spriteToCHange, tk2dTextMesh textLabel, string text){
		MenuHelper.ChangeSpriteColour(spriteToCHange);
		if(textLabel.font.name.Equals("75 bolddata"))
		{
			textLabel.font = MenuHelper.LoadFont("65 medium");
		}else if(textLabel.font.name.Equals("65 mediumdata")){
			textLabel.font = MenuHelper.LoadFont("75 bold");
		}
		textLabel.text = text;
		textLabel.Commit ();
	}
}
