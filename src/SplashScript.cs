/*
 * Splash-screen button: any press loads principalMenu. Hover scaling is turned off before the base
 * setup runs.
 */
using UnityEngine;

public class SplashScript : tk2dButton
{
	public GameObject MenuGameplay;
	public GameObject MenuPause;

	public void BotonSplash(tk2dButton button) 
	{
		Application.LoadLevel("principalMenu");
	}


	private void Start()
	{
		scaleOnOver = false;
		base.Start();
		ButtonPressedEvent += this.BotonSplash;
	}
	
	private void Update()
	{
		base.Update();
	}
}
