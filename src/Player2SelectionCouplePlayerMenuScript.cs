using UnityEngine;


public class Player2SelectionCouplePlayerMenuScript : tk2dButton
{
	public HUDCouplePlayer2MenuController controller;
	
	public void Click(tk2dButton button)
    {
		controller.PlayerDataLoader();
	}

	// Use this for initialization
	void Start ()
	{
		base.Start ();
		ButtonPressedEvent += Click;	
	}
	
	// Update is called once per frame
	void Update () 
	{
		base.Update();
	}
}
