/*
 * Passes each press of this tk2d button to clickEasyButton on the MenuSeleccionScript, which is
 * looked up on MenuSeleccion at every press.
 */
using UnityEngine;

public class BotonEasyScript : tk2dButton 
{

	public GameObject MenuSeleccion;

	public void ClickEasyButton(tk2dButton button) 
	{
		MenuSeleccionScript script = MenuSeleccion.GetComponent<MenuSeleccionScript>();
		script.clickEasyButton();
		
	}


	private void Start()
	{
		base.Start();
		ButtonPressedEvent += this.ClickEasyButton;
	}
	
	private void Update()
	{
		base.Update();
	}
	
}
