/*
 * Main-menu button that finds the controller on the GameObject named "GUIButtons" at Start. It
 * then restyles its label on press, and again on exit while pressed, and forwards its own
 * GameObject name to ConfirmSelection when tk2dButton raises its pressed event.
 */
using UnityEngine;

public class PrincipalMenuButtons : tk2dButton
{
    public tk2dTextMesh textLabel;

    private GUIButtonsPrincipalMenu guiController;
    private FRONTON_NAMES frontonName;

    private bool isPreseed;

    // Use this for initialization
    void Start()
    {
        scaleOnOver = false;
        guiController = GameObject.Find("GUIButtons").GetComponent<GUIButtonsPrincipalMenu>();
        base.Start();
        ButtonPressedEvent += new tk2dButton.ButtonHandlerDelegate(Click);
    }

    // Update is called once per frame
    void Update()
    {
        // Runs tk2dButton's per-frame logic, which this Update would otherwise replace.
        base.Update();
    }

    void OnMouseDown()
    {
        isPreseed = true;
        guiController.ChangeSpriteButton(gameObject.GetComponent<tk2dSprite>(), textLabel, "75 bold");
    }

    void OnMouseExit()
    {
        if (isPreseed)
        {
            guiController.ChangeSpriteButton(gameObject.GetComponent<tk2dSprite>(), textLabel, "65 medium");
            isPreseed = false;
        }
    }

    public void Click(tk2dButton button)
    {
        guiController.ConfirmSelection(gameObject.name);
    }
}
