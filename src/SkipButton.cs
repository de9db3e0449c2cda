/*
 * Labels itself with a localized skip text on Start and raises a static event when clicked, so
 * listeners need no reference to the button.
 */
using UnityEngine;

public class SkipButton : tk2dButton {

    public delegate void SkipButtonHandler();
    public static event SkipButtonHandler SkipButtonPressedEvent;

    void Start() {
        base.Start();

        tk2dTextMesh textLabel = GetComponentInChildren<tk2dTextMesh>();

        textLabel.text = LocalizationHelper.LocalizeString("TUTORIAL_BUTTON_SKIP");
        textLabel.Commit();

    }

    void Update() {

        base.Update();

    }

    void OnMouseDown() {

        // A null event means no handler is subscribed.
        if (SkipButtonPressedEvent != null) {
            SkipButtonPressedEvent();
        }
    }

}
