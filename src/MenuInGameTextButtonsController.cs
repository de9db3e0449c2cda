/*
 * Fills four in-game button text meshes with localised labels when the component starts.
 * SetUpTextLabels is public, so the labels can be set again later.
 */
using UnityEngine;

public class MenuInGameTextButtonsController : MonoBehaviour {
    public tk2dTextMesh twoSidesButton;
    public tk2dTextMesh hightButton;
    public tk2dTextMesh lowButton;
    public tk2dTextMesh middleButton;

	// Use this for initialization
	void Start () {
        SetUpTextLabels();               
	}

    public void SetUpTextLabels()
    {
        twoSidesButton.text = LocalizationHelper.LocalizeString("GAME_BUTTON_DOUBLE");
        middleButton.text = LocalizationHelper.LocalizeString("GAME_BUTTON_NORMAL");
        lowButton.text = LocalizationHelper.LocalizeString("GAME_BUTTON_LOW");
        hightButton.text = LocalizationHelper.LocalizeString("GAME_BUTTON_HIGH");

        // Each text mesh is committed after its text changes, so 2D Toolkit rebuilds the displayed
        // mesh.
        twoSidesButton.Commit();
        middleButton.Commit();
        lowButton.Commit();
        hightButton.Commit();
    }
	// Update is called once per frame
	void Update () {
	
	}
}
