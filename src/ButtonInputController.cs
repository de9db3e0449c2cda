using UnityEngine;

public delegate void GameButtonPressedHandler(string buttonPressed);

//This class is to trigger or forbid all button events when the game is active or no. This way we trigger the popups manaully or disable them from everywhere using the CNJoystick class 
public class ButtonInputController : tk2dButton {

	public event GameButtonPressedHandler GameButtonPressedEvent; //VALIDATE_MOVE (mostrar botón press + gestionar botón con mano), DESVALIDATE_MOVE (mostrar botón no press + también mirar si está presionado al desactivarse), THROW_CLEANNER, SIMPLE_HIT, TWO_SIDES, HIGH, LOW, CATCH_BALL, NORMAL (mouse move)...

	// Use this for initialization
	void Start () {
		base.Start();
		this.ButtonDownEvent +=	new ButtonHandlerDelegate(BotonClicked);	
	}
	
	public void BotonClicked(tk2dButton button){
		if (GameButtonPressedEvent != null && CNJoystick.gameIsActive) {
			//Llama al CNJoystick y recoge el tipo de boton que se ha pulsado.
			GameButtonPressedEvent(name);
		}
	}

}
