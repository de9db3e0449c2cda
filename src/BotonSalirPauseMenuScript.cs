using UnityEngine;

public class BotonSalirPauseMenuScript : tk2dButton 
{
	
	public tk2dTextMesh textLabel;
	

	/// <summary>
	/// Mantiene la referencia original a la fuente, porque en el momento que esta en presionado cambia y no se para volver a ponerla
	/// </summary>
	private tk2dFontData originalFont;

	private bool buttonIsPressed = false;
	
	public void ClickNext(tk2dButton button)
	{
		CNJoystick.gameIsActive = true;
		Time.timeScale = 1;
		Application.LoadLevel ("principalMenu");

	}
	

	void Start () 
	{
		// Localizacion del boton
		textLabel.text = LocalizationHelper.LocalizeString ("GAME_PAUSED_EXIT").ToUpper();
		textLabel.Commit ();
		originalFont = textLabel.font;

		// Para que la confiuración botones del menu de pausa
		scaleOnOver = false;
		base.Start();
		ButtonPressedEvent += ClickNext;   
	}
	
	// Update is called once per frame
	void Update () {
		base.Update ();
	}

	/// <summary>
	/// Aqui es cuando el dedo o el raton pulsa el boton
	/// </summary>
	void OnMouseDown()
	{
		buttonIsPressed = true;
		
		MenuHelper.ChangeSpriteColour (gameObject.transform.GetComponent<tk2dSprite> ());
		textLabel.font = MenuHelper.LoadFont ("75 bold");
		textLabel.Commit ();
	}
	
	/// <summary>
	/// Es lo que salta cuando el dedo o el raton ha salido del button
	/// </summary>
	void OnMouseExit()
	{
		if (buttonIsPressed) {
			MenuHelper.ChangeSpriteColour (gameObject.transform.GetComponent<tk2dSprite> ());
			textLabel.font = originalFont;
			textLabel.Commit ();
			
			buttonIsPressed = false;
		}
	}
}
