/*
 * Pause button that runs only if the shared visibleInGame flag shows no pause menu yet. It hides
 * the first joystick pad, freezes time, sets the flag and instantiates the pause menu prefab.
 */
using UnityEngine;

public class BotonPauseScript : tk2dButton 
{

	public static bool visibleInGame;
	private GuiMenuPauseScript guiScript;

	public void BotonPause(tk2dButton button) 
	{
		if(!visibleInGame)
		{
			MultiJoy multiJoy = GameObject.Find("FixeStick").GetComponent<MultiJoy>();
			JoyPad joyPadControl1 = multiJoy.Pads[0]; 	
			joyPadControl1.isVisible = false;
			
			Time.timeScale=0;
			
			visibleInGame = true;
			Instantiate(Resources.Load("prefabs/menu/menupause"));
			
		}
		
	}

	private void Start()
	{
		base.Start();
		// A static flag keeps its value across scene loads, so it is cleared whenever this button
		// starts.
		visibleInGame = false;

		ButtonPressedEvent += this.BotonPause;
	}
	
	private void Update()
	{
		base.Update();
	}
}
