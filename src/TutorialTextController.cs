/*
 * Picks its localized, upper-cased label from the digit that starts its object's name, for example
 * 3 for an object named 3(Clone).
 */
using UnityEngine;

public class TutorialTextController : MonoBehaviour {

    public tk2dTextMesh textLabel;

    void Start() {

        int currentImage = int.Parse(gameObject.name.Substring(0, 1));

        textLabel.text = LocalizationHelper.LocalizeString("TUTORIAL_TEXT_" + ((NUMBERS)currentImage)).ToUpper();
        textLabel.Commit();
    }
}
