/*
 * Sets up the tk2d button base and subscribes BotonPause so it is called on each press.
 */
using UnityEngine;

public class ButtonsMenuPause2Script : tk2dButton 
{

	public GameObject MenuPause;


	public void BotonPause(tk2dButton button) 
	{
	}


	
	private void Start()
	{
		base.Start();
		ButtonPressedEvent += this.BotonPause;
	}
	
	private void Update()
	{
		base.Update();
	}
}
