using UnityEngine;


public class PlayerSelectionMinusCouplePlayerMenuScript : tk2dButton
{
	public HUDCouplePlayerMenuController controller;
	
	public void Click(tk2dButton button)
    {
		controller.DecreasePlayerIdValue();
		controller.DecreasePlayerIdValue();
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
