/*
 * Passes each press to GUIButtonsSettingsMenu.ConfirmSelection with this object's name, which
 * selects the setting, plus its sprite and label.
 */
using UnityEngine;

public class SettingsButtons : tk2dButton {
	public GUIButtonsSettingsMenu guiController;
	public tk2dTextMesh text;

	private void Start(){
		scaleOnOver = false;
		base.Start ();
		ButtonPressedEvent += this.Click;
	}
	
	private void Update(){
		base.Update ();
		// The Escape key triggers the same action as pressing the button named back.
		if (Input.GetKeyDown(KeyCode.Escape) && gameObject.name == "back")
		{
			Click(this);
		}
	}

	public void Click(tk2dButton button){
		guiController.ConfirmSelection(gameObject.name,GetComponent<tk2dSprite>(),text);
	}
}
