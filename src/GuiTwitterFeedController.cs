/*
 * Shows an upper-cased, localised share label and draws an editable immediate-mode text area over
 * a region marked by three scene objects. Update projects the three marker positions to screen
 * space every frame. OnGUI then builds its rectangle from those stored values, so the text area
 * follows the markers on screen. The text area is limited to 140 characters.
 */
using UnityEngine;

public class GuiTwitterFeedController : MonoBehaviour {
    public tk2dTextMesh shareFacebookLabel;
    public GameObject referenceTextPosition;
    public GameObject referenceTextFinishWidthPosition;
    public GameObject referenceTextFinishHeightPosition;
    Vector3 realTextPosition;
    float realWidthText;
    float realHightText;

    public Camera cam;
    Texture2D textAreaBackground;
    GUIStyle textAreaStyle;
    public string stringToEdit = "#videojuegoFronton";
	// Use this for initialization
	void Start ()
    {     
        shareFacebookLabel.text = LocalizationHelper.LocalizeString("RESULTS_SCENE_SHARE").ToUpper();
        shareFacebookLabel.Commit();     

        textAreaBackground = Resources.Load("2dGraphics/TextAreaBackground", typeof(Texture2D)) as Texture2D;

        textAreaStyle = new GUIStyle();
        textAreaStyle.normal.background = textAreaBackground;

        textAreaStyle.active.background = textAreaBackground;

        textAreaStyle.hover.background = textAreaBackground;
    }

    void OnGUI()
    {
        // The 140-character limit is the only difference from the 500-character area in
        // GuiTextController.
        stringToEdit = GUI.TextArea(new Rect(realTextPosition.x, Screen.height - realTextPosition.y, realWidthText, realHightText), stringToEdit, 140, textAreaStyle);
    }
	// Update is called once per frame
	void Update () {
        realTextPosition = cam.WorldToScreenPoint(referenceTextPosition.transform.position);
        realWidthText = cam.WorldToScreenPoint(referenceTextFinishWidthPosition.transform.position).x - realTextPosition.x;
        realHightText = realTextPosition.y - cam.WorldToScreenPoint(referenceTextFinishHeightPosition.transform.position).y;
	}
}
