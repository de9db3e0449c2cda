/*
 * Passes each press of this tk2d button to clickMediumButton on the MenuSeleccionScript, which is
 * looked up on MenuSeleccion at every press.
 */
using UnityEngine;

public class BotonMediumScript : tk2dButton 
{

	public GameObject MenuSeleccion;

	public void ClickMediumButton(tk2dButton button) 
	{
		MenuSeleccionScript script = MenuSeleccion.GetComponent<MenuSeleccionScript>();
		script.clickMediumButton();
		
	}


	private void Start()
	{
		base.Start();
		ButtonPressedEvent += this.ClickMediumButton;
	}
	
	private void Update()
	{
		base.Update();
	}
	
}
