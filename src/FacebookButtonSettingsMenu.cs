/*
 * Sets the label to LOG OUT or LOG IN from the Facebook login state once, at Start, and on every
 * press asks the assigned FacebookController to log in.
 */
using UnityEngine;

public class FacebookButtonSettingsMenu : tk2dButton {

	public tk2dTextMesh loginButtonLabel;

	public FacebookController facebookController;

	// Use this for initialization
	void Start ()
	{
		if (FB.IsLoggedIn) {
			loginButtonLabel.text = "LOG OUT";
		}else{
			loginButtonLabel.text = "LOG IN";
		} 
		loginButtonLabel.Commit();
		scaleOnOver = false;
		base.Start();
		ButtonPressedEvent += Click;
	}
	
	// Update is called once per frame
	void Update ()
	{
		base.Update();
	}
	public void Click(tk2dButton button)
	{
		facebookController.LoginFacebook ();
	}

}
