/*
 * Drives the main menu: on Awake it fills the seven menu labels with localized, upper-cased text,
 * and it turns a button's GameObject name into a scene load. The button scripts call
 * ChangeSpriteButton to restyle a label while it is pressed, and ConfirmSelection when it is
 * clicked. Every selection starts a camera fade before the level load, and Escape quits the
 * application.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class GUIButtonsPrincipalMenu : MonoBehaviour {

    public tk2dTextMesh settingsLabel;
    public tk2dTextMesh championshipLabel;
    public tk2dTextMesh creditsLabel;
    public tk2dTextMesh machLabel;
    public tk2dTextMesh tutorialLabel;
    public tk2dTextMesh newChampionshipLabel;
    public tk2dTextMesh continueChampionshipLabel;

    private static Dictionary<string, int> dr;

    void Awake(){
        SetUpTextLabels();
    }

    private void SetUpTextLabels()
    {
        try
        {
            // Each label gets its text and then Commit, which rebuilds the tk2d mesh; the
            // championship and new-championship labels share the same key.
            settingsLabel.text = LocalizationHelper.LocalizeString("MAIN_MENU_SETTINGS").ToUpper();
            settingsLabel.Commit();
            championshipLabel.text = LocalizationHelper.LocalizeString("MAIN_MENU_TOURNAMENT").ToUpper();
            championshipLabel.Commit();
            creditsLabel.text = LocalizationHelper.LocalizeString("MAIN_MENU_CREDITS").ToUpper();
            creditsLabel.Commit();
            machLabel.text = LocalizationHelper.LocalizeString("MAIN_MENU_MATCH").ToUpper();
            machLabel.Commit();
            tutorialLabel.text = LocalizationHelper.LocalizeString("MAIN_MENU_TUTORIAL").ToUpper();
            tutorialLabel.Commit();
            newChampionshipLabel.text = LocalizationHelper.LocalizeString("MAIN_MENU_TOURNAMENT").ToUpper();
            newChampionshipLabel.Commit();
            continueChampionshipLabel.text = LocalizationHelper.LocalizeString("MAIN_MENU_TOURNAMENT_CONTINUE").ToUpper();
            continueChampionshipLabel.Commit();
        }
        catch (NullReferenceException){
            // If a label is unassigned, the exception stops the sequence at that label, so the
            // labels after it keep their prefab text and Awake sees no error.
            return;
        }
    }

    void Update()
    { 
        // Escape is also the Android back key in Unity; in the editor Application.Quit has no
        // effect.
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            Debug.Log("quit");
            Application.Quit();
        }
    }

    /// <summary>
    /// Restyles a pressed or released button: MenuHelper recolours the sprite, the font is looked
    /// up by name (the callers pass "75 bold" and "65 medium"), and Commit applies it to the mesh.
    /// </summary>
    public void ChangeSpriteButton(tk2dSprite spriteToChange,tk2dTextMesh textLabel, string font)
    {
        MenuHelper.ChangeSpriteColour(spriteToChange);
        textLabel.font = MenuHelper.LoadFont(font);
        textLabel.Commit();
    }

    public void ConfirmSelection(string name)
    {
        // The fade is only started here, and the level load follows in the same call; a name that
        // matches no case still fades but loads nothing.
        Fadeout();
        switch(name)
        {
            case "PARTIDO":
                Application.LoadLevel("gameSetUpMenu");
                break;
            case "CAMPEONATO":
                // Only the new-tournament entry resets tournament state before its setup scene;
                // "CAMPEONATO2" opens the championship scene with the state left as it is.
                TournamentManager.ResetTournament();
		Application.LoadLevel("gameSetUpMenu2");
		break;
            case "TUTORIAL":
                Application.LoadLevel("Tutorial");
                break;
            case "AJUSTES":
                Application.LoadLevel("SettingsMenu");
                break;
            case "CREDITOS":
                Application.LoadLevel("Credits");
                break;
            case "CAMPEONATO2":
                Application.LoadLevel("ChampionshipScene");
                break;
        }
    }

    /// <summary>
    /// Adds iTween's full-screen fade texture, then animates its alpha from 0.2 over one second.
    /// </summary>
    private void Fadeout()
    {
        iTween.CameraFadeAdd();
        iTween.CameraFadeFrom(0.2f, 1f);
    }
}
