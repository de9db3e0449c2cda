/*
 * Loads the scene named by the inspector-set CallSceneName each time this tk2d button is pressed.
 */
using UnityEngine;

public class BotonPlayMenuSeleccionScript : tk2dButton 
{

	public GameObject MenuGameplay;
	public string CallSceneName;

	public void Click(tk2dButton button) 
	{
		Application.LoadLevel(CallSceneName);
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
