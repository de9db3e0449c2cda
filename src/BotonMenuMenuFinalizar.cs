using UnityEngine;

public class BotonMenuMenuFinalizar : tk2dButton 
{
	
	public GameObject MenuInGame;
	public GameObject MenuSeleccion;
	
	public void Click(tk2dButton button) 
	{

		Fadeout();
		Application.LoadLevel("principalMenu");
	}
	

	
	
	
	
	private void Start()
	{
		base.Start();		
		ButtonPressedEvent += this.Click;
		
	}

	void Fadeout() {
		iTween.CameraFadeAdd(); //If the fader object doesn't exist, this function will create one for you. It is given to the added camera and named "fadeOut"
		iTween.CameraFadeFrom(0.2f, 1f);
	}
	
	
	private void Update()
	{
		base.Update();
		
	}
	
	
}
