/*
 * Restarts the current scene from the pause menu, first setting timeScale back to 1 because
 * pausing sets it to 0.
 */
using UnityEngine;

public class BotonRestartMenuPause : tk2dButton 
{

	public GameObject MenuGameplay;

	public void Click(tk2dButton button) 
	{
		Time.timeScale = 1;
		Application.LoadLevel(Application.loadedLevelName);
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
