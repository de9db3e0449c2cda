/*
 * Passes each press of this tk2d button to PulsarBotonRojo on the MenuSeleccionScript of the
 * assigned MenuSeleccion object.
 */
using UnityEngine;

public class BotonRojoScript : tk2dButton 
{

	public GameObject MenuSeleccion;

	public void BotonTeamRojo(tk2dButton button) 
	{
		MenuSeleccionScript script = MenuSeleccion.GetComponent<MenuSeleccionScript>();
		script.PulsarBotonRojo();
	}


	private void Start()
	{
		base.Start();
		ButtonPressedEvent += this.BotonTeamRojo;
	}
	
	private void Update()
	{
		base.Update();
	}

}
