using UnityEngine;

public class PlayerInputController : MonoBehaviour {

	private const float TOUCH_MIN_MOVE_Y = 80.0f;
	private const float TOUCH_MIN_MOVE_X = 70.0f;

	private bool usingJoystick = false;
	private PlayerController player;
	private float horizontalInputAxis = 0.0f;
	private float verticalInputAxis = 0.0f;
	private float joystickTouch = -1;
	private GameStatus gameStatus;

	private float touchStartPosY = 0.0f;
	private float touchStartPosX = 0.0f;
	private float touchEndPosY = 0.0f;
	private float touchEndPosX = 0.0f;
	private bool playerIsTouchingScreen = false;

	private GameObject gameController;

	public bool buttonTouched;
	private HIT_TYPE playerHitType;

	//Joystick
	private JoyPad joystick;
	private float joyStickX;
	private float joyStickY;
	
	//Botones
	private ButtonInputController buttonNormal;
	private ButtonInputController buttonHigh;
	private ButtonInputController buttonLow;
	private ButtonInputController buttonDouble;
	
	void Awake() {
		gameController = GameObject.Find("GameController");
	}

	// Use this for initialization
	void Start () {
	
		this.buttonTouched = false;

		this.gameStatus = GameObject.Find("GameController").gameObject.transform.GetComponent<GameStatus>();
		this.player = this.GetComponent<PlayerController>();
		
		Input.multiTouchEnabled = true;
		
		if (player.playerNumber == 2) {
			SetGameButtons();
			CheckPlatformToSelectInputDevice();
		}
	}

	private void SetGameButtons() {
		
		this.buttonNormal = GameObject.Find("buttonNormal").GetComponent<ButtonInputController>();
		this.buttonHigh = GameObject.Find("buttonHigh").GetComponent<ButtonInputController>();
		this.buttonLow = GameObject.Find("buttonLow").GetComponent<ButtonInputController>();
		this.buttonDouble = GameObject.Find("buttonDouble").GetComponent<ButtonInputController>();
		
		this.buttonNormal.GameButtonPressedEvent += GameButtonPressedHandler;
		this.buttonHigh.GameButtonPressedEvent += GameButtonPressedHandler;
		this.buttonLow.GameButtonPressedEvent += GameButtonPressedHandler;
		this.buttonDouble.GameButtonPressedEvent += GameButtonPressedHandler;
	
	}
	
	private void CheckPlatformToSelectInputDevice(){

		if (PlatformAndDeviceDetection.GetCurrentPlatform() == RuntimePlatform.Android || 
		    PlatformAndDeviceDetection.GetCurrentPlatform() == RuntimePlatform.IPhonePlayer) {
			
			//Fijo
			this.joystick = GameObject.Find("FixeStick").GetComponent<MultiJoy>().Pads[0];
			
			//Elegimos el mandom como el dispositivo actual y activo
			this.usingJoystick = true;

		}
	}

	// Update is called once per frame
	void Update () {
		
		if(usingJoystick){
			if(joystick.status == Status.Pressed) {
				this.joyStickX = joystick.padValue.x;
				this.joyStickY = joystick.padValue.y;
			}else{
				this.joyStickX = 0;
				this.joyStickY = 0;
			}
		}
	}
	
	private void GameButtonPressedHandler(string name){
		if(name == "buttonNormal"){
			ButtonHitWithType(HIT_TYPE.NORMAL);
		}else if(name == "buttonHigh"){
			ButtonHitWithType(HIT_TYPE.HIGH);
		}else if(name == "buttonLow"){
			ButtonHitWithType(HIT_TYPE.LOW);
		}else if(name == "buttonDouble"){
			ButtonHitWithType(HIT_TYPE.TWO_SIDES);
		}
	}
	
	private void ButtonHitWithType(HIT_TYPE hitType) {
		if(this.player != null) {
			//Comprobamos si el player esta haciendo un hit. Si es asi, no podremos mover el character
			if (!this.player.playerIsMakingAHit) {
				//Comprobamos si el player esta parado o corriendo, en funcion de esto seleccionamos animacion
				player.LetPlayerAnimate();
				//Una vez hemos elegido la animacion a realizar y moveremos el personaje, pediremos los ejes al input. 
				SetAxisForPlayerNumber();
				
			}
			
			//Comprobamos si el player esta haciendo un hit. Si es asi, no podremos mover el character
			if (!this.player.playerIsMakingAHit) {
				
				//Si el player esta en el radio o si la pelota le ha rebotado, podremos hacer un hit.
				if (this.player.PlayerCanStartAHit() || this.player.ballInRadius) {
					
					//Comprobamos que el equipo es el que le corresponde hit. 
					//Estado flight_to_player. Siempre puede tocarse la pelota. Pelota volviendo hacia arriba. En cuanto haga un rebote. Ya no se podra tocar y estara fuera la pelota
					//Pelota in Player o R1. Solo el ganador puede tocar la pelota. 
					//Estados flight_to_player -> hacia el player
					if (this.gameStatus.teamToHit == this.player.currentPlayerTeam) {
						if(CheckIfInputIsAvailableOrStartGame()){
							if (this.player.isMakingFirstService) {
								StartFirstService();
								
							} else {
								
								//SET Hit Type pressed
								this.buttonTouched = true;
								
								//Set player Hit type and start Hitting
								SetPlayerHitAndStartHitting(hitType);
							}
						}
						return;
					}
				}
			}
			
			//Este bloque se usa para preparar el hit. El player le habra dado a empezar el swing, pero no le habra pegado aun a la pelota.
			//Para hacer el trayecto de todo el swing, es decir el rebote de la pelota, llegada al player, botar dentro del swing...
			if (this.player.playerIsMakingAHit) {
				//Preparames el hit con el tiempo transcurrido en la funcion Update. Esto solo lo hara si el player ha iniciado swing
				//Es decir, desde arriba si comprueba si toca y con el tiempo empieza a prepararse. Si no se burla, lo hacemos aqui fuera.
				PrepareHitForPlayerWithTime(0.0f);
			}
		}
	}

	private void JoystickMoveEventHandler(Vector2 direction){
		this.joyStickX = direction.x;
		this.joyStickY = direction.y;
	}
	
	private void FingerLiftedEventHandler(){

		Debug.Log("LIFT");

		this.joyStickX = 0;
		this.joyStickY = 0;

		
	}

	public void ManagePlayerHitInputWithDeltaTime(float deltaTime) {

		if (this.usingJoystick) {

			ManageJoystickHitInput(deltaTime);

		} else {

			ManageKeyboardHitInput(deltaTime);

		}
	
	}
	
	private void ManageJoystickHitInput(float deltaTime) {
		
		//Comprobamos si el player esta parado o corriendo, en funcion de esto seleccionamos animacion
		if (!this.player.playerIsMakingAHit) {
			player.LetPlayerAnimate();
			//Una vez hemos elegido la animacion a realizar y moveremos el personaje, pediremos los ejes al input.
			SetHorizontalAndVerticalInputAxis(this.joyStickX, this.joyStickY);
		
		}
		
		if (this.player.playerIsMakingAHit && 
		    this.gameStatus.ballState == BALL_STATE.FLIGHT_TO_PLAYER &&
		    this.gameStatus.teamToHit == this.player.currentPlayerTeam) {

			player.HitInputReceived(this.joyStickX, deltaTime, this.playerHitType);
		}
	}
	
	private void PlayerTouchedJoystickHitInput(Touch touch, float deltaTime) {
		//Comprobamos si el player esta haciendo un hit. Si es asi, no podremos mover el character
		if (!this.player.playerIsMakingAHit) {
			
			//Si el player esta en el radio o si la pelota le ha rebotado, podremos hacer un hit.
			if (this.player.PlayerCanStartAHit() || this.player.ballInRadius) {
				
				//Comprobamos que el equipo es el que le corresponde hit
				if (this.gameStatus.teamToHit == this.player.currentPlayerTeam) {
					//Si ademas el estado de la pelota es FLIGHJT_TO_PLAYER (que no esta en servicio)
					//Podra arrancar el swing, es decir empezar la animacion y luego en upadte ir midiendo el tiempo 
					if (this.gameStatus.ballState == BALL_STATE.FLIGHT_TO_PLAYER) {

						//Empezamos el swing de golpeo del player
						PlayerWillStartAJoystickHit(touch);
						
					}
					
				}
			}
		}
		
		//Este bloque se usa para preparar el hit. El player le habra dado a empezar el swing, pero no le habra pegado aun a la pelota.
		//Para hacer el trayecto de todo el swing, es decir el rebote de la pelota, llegada al player, botar dentro del swing...
		if (this.player.playerIsMakingAHit && 
		    this.gameStatus.ballState == BALL_STATE.FLIGHT_TO_PLAYER &&
		    this.gameStatus.teamToHit == this.player.currentPlayerTeam) {
			
			//Comprobamos segun el moviemiento que ha hecho el jugador que tipo de golpe va a ser. Normal, alto, bajo, ambas bandas
			SetJoystickHitTypeForTouch(touch);

		}
	}
	
	private void PlayerWillStartAJoystickHit(Touch touch) {
		//Cogemos el inicio de la posicion del dedo del player en X, para computar posteirormente cuando levante el dedo.
		//Si ha hecho un movimiento en X a la izquierda, haremos golpeo por ambas bandas
		this.touchStartPosY = touch.position.y;
		this.touchStartPosX = touch.position.x;
		
		this.player.StartAHit();
	}

	private void SetJoystickHitTypeForTouch(Touch touch) {
		
		this.touchEndPosY = touch.position.y;
		this.touchEndPosX = touch.position.x;
		
		if (touch.phase == TouchPhase.Ended) {
			
			this.buttonTouched = true;
			
			if (this.touchEndPosX < this.touchStartPosX - TOUCH_MIN_MOVE_X) {
				
				SetPlayerHitAndStartHitting(HIT_TYPE.TWO_SIDES);
				
			} else if (this.touchEndPosY > this.touchStartPosY + TOUCH_MIN_MOVE_Y) {
				
				SetPlayerHitAndStartHitting(HIT_TYPE.HIGH);
				
			} else if (this.touchEndPosY < this.touchStartPosY - TOUCH_MIN_MOVE_Y) {
				
				SetPlayerHitAndStartHitting(HIT_TYPE.LOW);
				
			} else {
				
				SetPlayerHitAndStartHitting(HIT_TYPE.NORMAL);
				
			}
		}
	}

	public void SetHorizontalAndVerticalInputAxis(float horizontalInputAxis, float verticalInputAxis) {
		
		if (gameController.GetComponent<GameController>().gameLoaded) {
			this.horizontalInputAxis = horizontalInputAxis;
			this.verticalInputAxis = verticalInputAxis;
			
			if (this.player.isMakingFirstService) {
				PrepareFirstServiceXAxis(this.horizontalInputAxis);
			}
		}
		
	}
	
	private void ManageKeyboardHitInput(float deltaTime) {
		
		if(this.player != null) {
			//Comprobamos si el player esta haciendo un hit. Si es asi, no podremos mover el character
			if (!this.player.playerIsMakingAHit) {
				//Comprobamos si el player esta parado o corriendo, en funcion de esto seleccionamos animacion
				player.LetPlayerAnimate();
				//Una vez hemos elegido la animacion a realizar y moveremos el personaje, pediremos los ejes al input. 
				SetAxisForPlayerNumber();
				
			}
			
			//Comprobamos si el player esta haciendo un hit. Si es asi, no podremos mover el character
			if (!this.player.playerIsMakingAHit) {
				
				//Si el player esta en el radio o si la pelota le ha rebotado, podremos hacer un hit.
				if (this.player.PlayerCanStartAHit() || this.player.ballInRadius) {
					
					//Comprobamos que el equipo es el que le corresponde hit. 
					//Estado flight_to_player -> hacia el player
					if (this.gameStatus.teamToHit == this.player.currentPlayerTeam) {
						//Calculo de los tipos de golpeos
						SetKeyboardHitType();
						return;
					}
				}
			}
			
			//Este bloque se usa para preparar el hit. El player le habra dado a empezar el swing, pero no le habra pegado aun a la pelota.
			//Para hacer el trayecto de todo el swing, es decir el rebote de la pelota, llegada al player, botar dentro del swing...
			if (this.player.playerIsMakingAHit) {
				//Preparames el hit con el tiempo transcurrido en la funcion Update. Esto solo lo hara si el player ha iniciado swing
				//Es decir, desde arriba si comprueba si toca y con el tiempo empieza a prepararse. Si no se burla, lo hacemos aqui fuera.
				PrepareHitForPlayerWithTime(deltaTime);
			}
		}
	}
	
	private void PrepareHitForPlayerWithTime(float deltaTime) {
		
		//Preparar el hit de los players 1 y 2 usando teclado / mando / joystick / touch (iphone)
		//Dependiendo del tiempo que tenga que hacer el movimiento lo movera mas rapido o lento
		if(this.player.playerNumber == 1) {

			player.HitInputReceived(Input.GetAxisRaw("Horizontal1"), deltaTime, playerHitType);
			
		} else if(this.player.playerNumber == 2) {

			player.HitInputReceived(Input.GetAxisRaw("Horizontal2"), deltaTime, playerHitType);
		}
	}
	
	//Seleccionar los ejes y enviarlos a player controller
	private void SetAxisForPlayerNumber() {
		
		if(this.player.playerNumber == 1) {
			
			SetHorizontalAndVerticalInputAxis(Input.GetAxisRaw("Horizontal1"), Input.GetAxisRaw("Vertical1"));
		
		} else if(this.player.playerNumber == 2) {
			
			SetHorizontalAndVerticalInputAxis(Input.GetAxisRaw("Horizontal2"), Input.GetAxisRaw("Vertical2"));
		}
		
		//Ademas como es el servicio le paso el valor (para que pueda mover al jugador segun tecla L/R)
		if (this.player.isMakingFirstService) {
			PrepareFirstServiceXAxis(this.horizontalInputAxis);
		}
	}
	
	//Ese valor equivale a la tecla que el jugador ha dado a la izquierda (-1) o a la derecha (1)
	private void PrepareFirstServiceXAxis(float xAxis) {
		this.player.SetFirstServiceDirection(xAxis);
	}
	
	
	private void StartFirstService() {
		
		this.player.MakeFirstService();
	}
	
	private void SetKeyboardHitType() {

		this.buttonTouched = true;

		if (Input.GetButtonDown("HitNormal") && player.playerNumber == 2) {
			if(CheckIfInputIsAvailableOrStartGame()){
				if (this.player.isMakingFirstService) {					
					StartFirstService();
					
				} else {
					
					SetPlayerHitAndStartHitting(HIT_TYPE.NORMAL);
				}
			}
			
		} else if (Input.GetButtonDown("HitHigh") && player.playerNumber == 2) {
			if(CheckIfInputIsAvailableOrStartGame()){
				if (this.player.isMakingFirstService) {					
					StartFirstService();
				} else {					
					SetPlayerHitAndStartHitting(HIT_TYPE.HIGH);
				}
			}
			
		} else if (Input.GetButtonDown("HitLow") && player.playerNumber == 2) {
			if(CheckIfInputIsAvailableOrStartGame()){
				
				if (this.player.isMakingFirstService) {					
					StartFirstService();
					
				} else {
					
					SetPlayerHitAndStartHitting(HIT_TYPE.LOW);
				}	
			}
			
			
		} else if (Input.GetButtonDown("HitTwoSides") && player.playerNumber == 2) {

			if(CheckIfInputIsAvailableOrStartGame()){
				
				if (this.player.isMakingFirstService) {					
					StartFirstService();
					
				} else {
					
					SetPlayerHitAndStartHitting(HIT_TYPE.TWO_SIDES);
				}
			}
		}
	}


	private bool CheckIfInputIsAvailableOrStartGame(){
		
		if(gameController.GetComponent<GameController>().gameState == GAME_STATE.STARTED && gameController.GetComponent<GameController>().SkipIntroMinimunTimeElapsed){
			return true;
		}else if(gameController.GetComponent<GameController>().gameState == GAME_STATE.INTRO && gameController.GetComponent<GameController>().SkipIntroMinimunTimeElapsed || 
		         gameController.GetComponent<GameController>().gameState == GAME_STATE.TOURNAMENT_END){
			//If using demo can skip all countdown to start the game
			gameController.GetComponent<GameController>().UserWantsToForwardCinematic();

			return false;
		}else{
			return false;
		}
	}
	
	private void SetPlayerHitAndStartHitting(HIT_TYPE playerHitType) {
		
		//Solo dejara hacer el hit si la pelota esta volviendo hacia el jugador. Es decir, la pelota nunca puede estar en R2
		if (this.gameStatus.getBallState() == BALL_STATE.FLIGHT_TO_PLAYER) {
			this.player.WillStartHitting(playerHitType);
			this.playerHitType = playerHitType;
		}
	}
	
	//Cuando se realiza un golpe el player resetea los valores asociados a los dedos ya que los toques en android tiene dos partes
	//Un touch y un lift. Cuando se de al lift habria que volver a resetear los valores a 0, por eso se pone esta funcion
	public void resetHitStates() {
		
		this.touchEndPosY = 0.0f;
		this.touchEndPosX = 0.0f;
		
		buttonTouched = false;
		
		joystickTouch = -1;
	}
	
	
	public float getHorizontalAxis() {
		return this.horizontalInputAxis;
	}

	public float getVerticalAxis() {
		return this.verticalInputAxis;
	}
}
