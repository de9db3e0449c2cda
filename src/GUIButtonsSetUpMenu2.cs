/*
 * Runs the championship set-up screen, where the player picks a mode (individual or couples) and a
 * points target (5, 10 or 22). Each option is a SetUpMenu2Buttons that passes its object name,
 * sprite and label to ConfirmSelection when pressed. The controller remembers the highlighted
 * button of each group and, on a change, toggles the look of the old and the new one, so one
 * button per group stays highlighted. OK writes the target into GameLoaderData, keeps that object
 * across the scene load and opens the player selection scene for the chosen mode; BACK, or Escape
 * on the BACK button, returns to the main menu.
 */
using UnityEngine;
using System;

public class GUIButtonsSetUpMenu2 : MonoBehaviour {

    GAME_MODE gameMode;

    MAX_POINTS points;


    /// <summary>
    /// Mode and points start as INDIVIDUAL and FIVE in Awake, so actualMode and actualPoints, set
    /// in the inspector, need to be the buttons drawn highlighted for those defaults; the first
    /// change in a group toggles them back to the unselected look.
    /// </summary>
    public tk2dSprite actualPoints;
    public tk2dSprite actualMode;

    public tk2dTextMesh actualPointsLabel;
    public tk2dTextMesh actualModeLabel;

    public tk2dTextMesh individualLabel;
    public tk2dTextMesh couplesLabel;
    public tk2dTextMesh fiveLabel;
    public tk2dTextMesh tenLabel;
    public tk2dTextMesh twentytwoLabel;

    void Awake() {
        SetUpTextsLabels();
     
        gameMode = GAME_MODE.INDIVIDUAL;
        points = MAX_POINTS.FIVE;
    }

    /// <summary>
    /// Sets up the texts labels in front of the buttons.
    /// </summary>
    private void SetUpTextsLabels() {

        individualLabel.text = LocalizationHelper.LocalizeString("GAME_SET_UP_SINGLE_MODE").ToUpper();
        individualLabel.Commit();

        couplesLabel.text = LocalizationHelper.LocalizeString("GAME_SET_UP_COUPLE_MODE").ToUpper();
        couplesLabel.Commit();

        fiveLabel.text = LocalizationHelper.LocalizeString("GAME_SET_UP_FIVE").ToUpper();
        fiveLabel.Commit();

        tenLabel.text = LocalizationHelper.LocalizeString("GAME_SET_UP_TEN").ToUpper();
        tenLabel.Commit();

        twentytwoLabel.text = LocalizationHelper.LocalizeString("GAME_SET_UP_TEWNTYTWO").ToUpper();
        twentytwoLabel.Commit();
    }

    /// <summary>
    /// Checks which button on the set up screen has been pressed.
    /// </summary>
    /// <param name="name">Name of the button, could be "INDIVIDUAL" or "PAREJAS" for the mode,
    /// "5", "10" or "22" for the points, "BACK" or "OK".</param>
    /// <param name="buttonPressed">Sprite of the pressed button.</param>
    /// <param name="textLabel">Text label of the pressed button.</param>
    public void ConfirmSelection(string name, tk2dSprite buttonPressed, tk2dTextMesh textLabel) {

        // The name is the pressed button's object name. A selection case does nothing when its
        // value is already chosen, so pressing the highlighted button again does not toggle it
        // off; otherwise it restores the old button's look, highlights the new one and makes it
        // the group's current button and label.
        switch (name) {
            case "INDIVIDUAL":
                if (!gameMode.Equals(GAME_MODE.INDIVIDUAL)) {
                    ChangeButtonSpriteAndLabel(actualMode, actualModeLabel);
                    ChangeButtonSpriteAndLabel(buttonPressed, textLabel);

                    actualMode = buttonPressed;
                    actualModeLabel = textLabel;

                    gameMode = GAME_MODE.INDIVIDUAL;
                }
                break;

            case "PAREJAS":
                if (!gameMode.Equals(GAME_MODE.COUPLE)) {
                    ChangeButtonSpriteAndLabel(actualMode, actualModeLabel);
                    ChangeButtonSpriteAndLabel(buttonPressed, textLabel);

                    actualMode = buttonPressed;
                    actualModeLabel = textLabel;

                    gameMode = GAME_MODE.COUPLE;
                }
                break;

            case "5":
                if (!points.Equals(MAX_POINTS.FIVE)) {
                    ChangeButtonSpriteAndLabel(actualPoints, actualPointsLabel);
                    ChangeButtonSpriteAndLabel(buttonPressed, textLabel);

                    actualPoints = buttonPressed;
                    actualPointsLabel = textLabel;

                    points = MAX_POINTS.FIVE;
                }
                break;

            case "10":
                if (!points.Equals(MAX_POINTS.TEN)) {
                    ChangeButtonSpriteAndLabel(actualPoints, actualPointsLabel);
                    ChangeButtonSpriteAndLabel(buttonPressed, textLabel);

                    actualPoints = buttonPressed;
                    actualPointsLabel = textLabel;

                    points = MAX_POINTS.TEN;
                }
                break;
                case "22":
                if (!points.Equals(MAX_POINTS.TWENTY_TWO)) {
                    ChangeButtonSpriteAndLabel(actualPoints, actualPointsLabel);
                    ChangeButtonSpriteAndLabel(buttonPressed, textLabel);

                    actualPoints = buttonPressed;
                    actualPointsLabel = textLabel;

                    points = MAX_POINTS.TWENTY_TWO;
                }
                break;

            case "BACK":
                Fadeout();
                GoBack();
                break;

            case "OK":
                // The scene must hold an object named GameLoaderData; DontDestroyOnLoad below
                // keeps it alive into the scene that is loaded next.
                GameObject gameData = GameObject.Find("GameLoaderData").gameObject;

                // The target is parsed from the highlighted points button's object name, the same
                // name that routed its press here, so the "22" button gives pointsToWin 22; a name
                // that is not a number makes Convert.ToInt32 throw.
                gameData.GetComponent<GameLoaderData>().pointsToWin = Convert.ToInt32(actualPoints.gameObject.name);
                DontDestroyOnLoad(gameData);

                Fadeout();

                // COUPLE, the only other mode, takes the else branch.
                if (gameMode.Equals(GAME_MODE.INDIVIDUAL)) {
                    Application.LoadLevel("selectIndividualPlayerChampionshipMode");
                }
                else {
                    Application.LoadLevel("selectCouplePlayerChampionshipMode");
                }
                break;


        }
    }

    private void Fadeout() {
        iTween.CameraFadeAdd();
        iTween.CameraFadeFrom(0.2f, 1);
    }

    /// <summary>
    /// Changes the button sprite colour and text label.
    /// </summary>
    /// <param name="button">Button.</param>
    /// <param name="textLabel">Text label.</param>
    public void ChangeButtonSpriteAndLabel(tk2dSprite button, tk2dTextMesh textLabel) {

        // Each call flips the sprite between its two looks and the label between the two fonts, so
        // the same method highlights the new button and unhighlights the old one.
        MenuHelper.ChangeSpriteColour(button.transform.GetComponent<tk2dSprite>());

        // Font names are compared with the "data" suffix that MenuHelper.LoadFont adds; a label in
        // any other font keeps its font and only the sprite changes.
        if (textLabel.font.name.Equals("75 bolddata")) {
            textLabel.font = MenuHelper.LoadFont("65 medium");
        }
        else if (textLabel.font.name.Equals("65 mediumdata")) {
            textLabel.font = MenuHelper.LoadFont("75 bold");
        }

        textLabel.Commit();
    }

    /// <summary>
    /// Goes back to principal menu.
    /// </summary>
    public void GoBack() {

        Fadeout();

        Application.LoadLevel("principalMenu");
    }
}




public class SetUpMenu2Buttons : tk2dButton {

    private GUIButtonsSetUpMenu2 guiController;

    private FRONTON_NAMES frontonName;

    public tk2dTextMesh textLabel;

    void Start() {
        // The controller is looked up on the object named GUIButtons, which has to be in the scene
        // when the button starts.
        guiController = GameObject.Find("GUIButtons").GetComponent<GUIButtonsSetUpMenu2>();

        base.Start();

        this.ButtonPressedEvent += new ButtonHandlerDelegate(this.Click);
    }

    void Update() {

        base.Update();


        // Only the BACK button reacts to Escape, the key Android's back button arrives as, so one
        // key press leaves the menu once however many option buttons are in the scene.
        if (Input.GetKeyDown(KeyCode.Escape) && gameObject.name == "BACK") {
            guiController.GoBack();
        }

    }

    public void Click(tk2dButton button) {
        // The object's name is the key ConfirmSelection switches on, so button objects must be
        // named INDIVIDUAL, PAREJAS, 5, 10, 22, BACK or OK; any other name matches no case and the
        // press does nothing.
        guiController.ConfirmSelection(this.gameObject.name, this.GetComponent<tk2dSprite>(), this.textLabel);
    }
}
