/*
 * Shows an upper-cased, localised share label and draws an editable immediate-mode text area over
 * a region marked by three scene objects. Update projects the three marker positions to screen
 * space every frame. OnGUI then builds its rectangle from those stored values, so the text area
 * follows the markers when the camera or the objects move. The edited text is kept in
 * stringToEdit.
 */
using UnityEngine;

public class GuiTextController : MonoBehaviour {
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
        // The text area accepts at most 500 characters, and whatever the player types is written
        // back into stringToEdit.
        // GUI rectangles count y down from the top of the screen.
        stringToEdit = GUI.TextArea(new Rect(realTextPosition.x, Screen.height - realTextPosition.y, realWidthText, realHightText), stringToEdit, 500, textAreaStyle);
    }
	// Update is called once per frame
	void Update () {
        realTextPosition = cam.WorldToScreenPoint(referenceTextPosition.transform.position);
        // Width is the horizontal screen distance from the start marker to the width marker;
        // height is the vertical screen distance down from the start marker to the height marker.
        realWidthText = cam.WorldToScreenPoint(referenceTextFinishWidthPosition.transform.position).x - realTextPosition.x;
        realHightText = realTextPosition.y - cam.WorldToScreenPoint(referenceTextFinishHeightPosition.transform.position).y;
	}
}
