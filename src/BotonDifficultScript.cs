/*
 * Passes each press of this tk2d button to clickDifficultButton on the MenuSeleccionScript, which
 * is looked up on MenuSeleccion at every press.
 */
using UnityEngine;

public class BotonDifficultScript : tk2dButton 
{

	public GameObject MenuSeleccion;

	public void ClickDifficult(tk2dButton button) 
	{
		MenuSeleccionScript script = MenuSeleccion.GetComponent<MenuSeleccionScript>();
		script.clickDifficultButton();
		
	}


	private void Start()
	{
		base.Start();
		ButtonPressedEvent += this.ClickDifficult;
	}
	
	private void Update()
	{
		base.Update();
	}
	
}
