/*
 * Goes back to the principalMenu scene, after adding a camera fade, when this button is pressed or
 * the Escape key goes down in any frame.
 */
using UnityEngine;

public class backButtonSelectionCourtMenu : tk2dButton
{
	
	public void Click(tk2dButton button)
	{
		Fadeout ();
		Application.LoadLevel("principalMenu");
	}
	
	void Start ()
	{
		base.Start();
		ButtonPressedEvent += Click;
	}

	private void Fadeout(){
		iTween.CameraFadeAdd ();
		iTween.CameraFadeFrom (0.2f, 1);
	}
	
	// Update is called once per frame
	void Update ()
	{
		base.Update();
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Click(this);
		}
	}
	
}
