/*
 * Resumes play from the pause menu by undoing what BotonPauseScript.BotonPause set up.
 */
using UnityEngine;

public class BotonContinueMenuPause: tk2dButton 
{
	
	public GameObject MenuPause;
	private MenuPause2Script menuScript;
	
	
	public void Click(tk2dButton button) 
	{
		menuScript = MenuPause.GetComponent<MenuPause2Script>();
		menuScript.DissappearMenu();
		GameObject.Find("FixeStick").GetComponent<MultiJoy>().Pads[0].isVisible = true;
		// Clearing the shared static flag lets the pause button open the menu again, and timeScale
		// 1 ends the freeze.
		BotonPauseScript.visibleInGame = false;
		Time.timeScale = 1;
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
