/*
 * Swaps two menu panels at z 11. The button's grandparent moves to the selection menu's old x, and
 * the selection menu moves to the origin. The grandparent line must run first.
 */
using UnityEngine;

public class BotonStartMenuPrincipalScript : tk2dButton 
{

	public GameObject menuSeleccion;

	public void Click(tk2dButton button) 
	{

		transform.parent.parent.position = new Vector3 (menuSeleccion.transform.position.x,0.0f,11.0f);
		menuSeleccion.transform.position=new Vector3 (0.0f, 0.0f, 11.0f);
		
	}

	private void Start()
	{
		base.Start();
		ButtonPressedEvent += this.Click;
	}
	
	private void Update()
	{
		base.Update();
	}

}
