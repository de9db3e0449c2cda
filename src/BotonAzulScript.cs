/*
 * Passes each press of this tk2d button to PulsarBotonAzul on the MenuSeleccionScript of the
 * assigned MenuSeleccion object.
 */
using UnityEngine;

public class BotonAzulScript : tk2dButton 
{

	public GameObject MenuSeleccion;

	public void BotonTeamAzul(tk2dButton button) 
	{
		MenuSeleccionScript script = MenuSeleccion.GetComponent<MenuSeleccionScript>();
		script.PulsarBotonAzul();
		
	}


	private void Start()
	{
		base.Start();
		ButtonPressedEvent += this.BotonTeamAzul;
	}
	
	private void Update()
	{
		base.Update();
	}
	
}
