/*
 * Drives one player each frame by refreshing the animator and input, then, only while playerState
 * is PLAYING, animating, moving the rigidbody from the input axes and recomputing the hit
 * modifiers from where the ball sits relative to the player. Trigger callbacks on the
 * PrepareHitLayer and BadHitZoneLayer colliders set the flags that the public hit checks read:
 * playerCanStartAHit and playerIsInGoodHitPosition. WillStartHitting or StartAHit mark a hit as in
 * progress, HitInputReceived prepares and animates it, and ResetHitStates or the ball leaving
 * through BallLayer clears it. The first service is a two-touch sequence run by MakeFirstService
 * against the service bar.
 */
using UnityEngine;
using System;

public class PlayerController : MonoBehaviour {
	
    /// <summary>
    /// Awake looks the ball up by this exact name; if no such object exists, Find returns null and
    /// the .gameObject access throws.
    /// </summary>
    private const string BALL_GAMEOBJECT_NAME       = "Ball";
    /// <summary>
    /// Margin in world z used by PlayerCanStartAHit: a hit may start only while the ball's z is
    /// below the player's z plus 2.
    /// </summary>
    private const float Z_ERROR_DISTANCE            = 2f;
    /// <summary>
    /// Minimum seconds between footstep sounds, compared against lastTrainerSound, which Update
    /// accumulates.
    /// </summary>
    private const float TIME_BETWEEN_TRAINER_SOUND  = 1f;
    /// <summary>
    /// Magnitude of xAxisHitModifier: setXModifier gives +0.6 for a left-handed hit and -0.6
    /// otherwise.
    /// </summary>
    public const float MODIFIER_X                   = 0.6f;

    public TEAM currentPlayerTeam;                          // Equipo el jugador es propieda del player controller
    public int playerNumber;                                // Numero del jugador
    public float LEFT_WALL_MAX_X;                           // Borde de la mesa armado con wallsController 

    /// <summary>
    /// Assigned in Awake and read by every ball-position check, so it must resolve before Start and
    /// Update run.
    /// </summary>
    public GameObject ballObject;
    /// <summary>
    /// Cleared only by ResetHitStates here; while true, BallCanBeHitted succeeds without the z
    /// comparison.
    /// </summary>
    [HideInInspector] public bool ballInRadius;              // Esta la pelota dentro del radio de golpeo
    [HideInInspector] public bool playerIsMakingAHit;       // Si el jugador esta realizando un golpe 
    /// <summary>
    /// Written as a side effect of GetHitterHand and GetBallHeigth, which run every PLAYING frame
    /// through SetXAndYModifiers.
    /// </summary>
    [HideInInspector] public XY_POSITION ballCurrentPosX;    // LEFT o RIGHT
    [HideInInspector] public XY_POSITION ballCurrentPosY;    // UP O DOWN
    /// <summary>
    /// Recomputed every PLAYING frame by setYModifier as one of two SimpleHitController heights.
    /// </summary>
    [HideInInspector] public float yAxisHitModifier;         // Fuerza en Y del golpe segun DOWN o UP
    [HideInInspector] public float xAxisHitModifier;         // Fuerza en X del golpe, segun LEFT o RIGHT

    /// <summary>
    /// Set true only in InitPlayerSettings and cleared on the second MakeFirstService touch; while
    /// true, AnimatePlayer keeps stopping motion.
    /// </summary>
    public bool isMakingFirstService;                        // El jugador si es que es el blanco debe hacer un servicio
    /// <summary>
    /// True between AnimFirstService and StopFirstService; it blocks both MovePlayer and
    /// AnimatePlayerMotion.
    /// </summary>
    private bool isAnimatingFirstService;

    public bool firstServiceTurn;                           // Check si es el turno para mandar el servicio

    //Controllers
    PlayerAnimator playerAnimator;

    /// <summary>
    /// Receives hit preparation, first-service and ball-velocity reset calls from this controller.
    /// </summary>
    SimpleHitController hitController;
    PlayerInputController playerInputController;
    GameStatus gameStatus;
    GameController gameController;

    //Estados
    bool playerShouldAnimateHit;
    /// <summary>
    /// Set true by InitPlayerSettings and by OnTriggerStay in PrepareHitLayer. Cleared on leaving
    /// that layer, in ResetHitStates, and every frame the ball flies to the frontis.
    /// </summary>
    public bool playerCanStartAHit;                         // El jugador puede realizar un golpe 
    /// <summary>
    /// Cleared while overlapping BadHitZoneLayer and restored when leaving it.
    /// </summary>
    private bool playerIsInGoodHitPosition;                  // El jugador no puede realizar un gopleconde el restorator esta mal apoyado
    /// <summary>
    /// Scales PlayerData.speed into rigidbody speed, e.g. speed 5 gives 4 world units per second.
    /// </summary>
    private float SPEED_CORRECTION = 0.8f;

    /// <summary>
    /// Found by the name "ServiceBar"; MakeFirstService reads its FirstServiceBar component.
    /// </summary>
    private GameObject FirstServiceBar;                     // Barrita que me dice donde voy a recibir la pelota
    /// <summary>
    /// 0 means the next MakeFirstService starts the bar; any other value stops it and serves. Only
    /// InitPlayerSettings sets it back to 0.
    /// </summary>
    private int firstServiceTouchCount;                     // Cantidad de toques que realizo el usuario en el First Service
    
    /// <summary>
    /// StopPlayerMotion plays a footstep sound only when this is not STAY, then sets it to STAY.
    /// </summary>
    private PLAYER_DIRECTION movingDiretion = PLAYER_DIRECTION.STAY;
    private StateCircleController stateCircleController;     // Circulo de estado
    private DirectionArrowController directionArrowController;

    public bool isWarming;
    /// <summary>
    /// Seconds since the last footstep sound; set to 0 when one plays.
    /// </summary>
    private float lastTrainerSound;

    private GameLoaderData gameLoaderData;

    /// <summary>
    /// Only PLAYING lets Update animate, move and recompute modifiers.
    /// </summary>
    public PLAYER_STATE playerState;

    /// <summary>
    /// Resolving the ball in Awake makes ballObject available before any Start runs.
    /// </summary>
    private void Awake () {
        ballObject = GameObject.Find(BALL_GAMEOBJECT_NAME).gameObject;
    }

    /// <summary>
    /// Order matters: InitPlayerSettings reads gameStatus, which InitGameStatus assigns.
    /// </summary>
    private void Start () {
        InitGameStatus ();
        InitControllers ();
        InitPlayerSettings ();
    }

    /// <summary>
    /// GameStatus and GameController are both taken from the object named "GameController".
    /// gameLoaderData supplies isIA, which is compared with this team to decide footstep sounds.
    /// </summary>
    private void InitGameStatus () {
        gameStatus      = GameObject.Find ("GameController").gameObject.transform.GetComponent <GameStatus> ();
        gameController  = GameObject.Find ("GameController").gameObject.transform.GetComponent <GameController> ();
        gameLoaderData  = GameObject.Find ("GameLoaderData").GetComponent <GameLoaderData> ();
        movingDiretion  = PLAYER_DIRECTION.STAY;
    }

    /// <summary>
    /// PlayerAnimator is added at runtime rather than fetched. The arrow and state circle come from
    /// children and may be null; every use of them here is guarded.
    /// </summary>
    private void InitControllers () {
        playerAnimator              = gameObject.AddComponent <PlayerAnimator> ();
        hitController               = GetComponent<SimpleHitController> ();
        playerInputController       = GetComponent<PlayerInputController> ();
        FirstServiceBar             = GameObject.Find ("ServiceBar");

        directionArrowController    = gameObject.GetComponentInChildren<DirectionArrowController>();
        stateCircleController       = gameObject.GetComponentInChildren<StateCircleController>();
    }

    /// <summary>
    /// Resets per-point state: hit flags, service touch count, walked meters and a stamina top-up.
    /// It only sets isMakingFirstService to true, for the team to hit and player numbers up to 2;
    /// MakeFirstService clears it.
    /// </summary>
    public void InitPlayerSettings () {
        if (gameStatus.teamToHit == currentPlayerTeam && playerNumber <= 2) {
            isMakingFirstService = true;   
        }
        playerCanStartAHit                          = true;
        firstServiceTouchCount                      = 0;
        playerIsInGoodHitPosition                   = true;
        GetComponent <PlayerPositionTracker>().
        resetTotalMetersWalkedInTheLastPoint        ();
        GetComponent <PlayerStaminaHelper> ().
        staminaRecovery(PlayerStaminaHelper.POINTS_TO_ADD_PER_POINT);
    }

    /// <summary>
    /// Unlike ResetHitStates, the circle returns to NORMAL at once, without the 0.2 s delay.
    /// </summary>
    public void ReloadPlayerSettings () {
        playerIsMakingAHit      = false;
        StopHitAnimation        ();
        ResetStateCircle        ();
    }

    public void StopHitAnimation () {
        playerAnimator.StopHit ();
    }

    /// <summary>
    /// Input is processed with the frame delta before movement reads the axes. Animation resets and
    /// the ball-state check run in every state, not only PLAYING.
    /// </summary>
    private void Update () {
        playerAnimator.RefreshAnimatorStatesAndSpeed();

        playerInputController.ManagePlayerHitInputWithDeltaTime(Time.deltaTime);

        if (playerState == PLAYER_STATE.PLAYING) {
            AnimatePlayer      ();
            // During the service animation the player stays in place.
            if (!isAnimatingFirstService) {
                MovePlayer();
            }
            SetXAndYModifiers  ();
        }

        ResetAnimations();
        CheckBallStateForPlayerHit ();

        lastTrainerSound += Time.deltaTime;
    }

    /// <summary>
    /// While hitting or serving, motion is stopped every frame, which zeroes velocity and the input
    /// axes.
    /// </summary>
    public void AnimatePlayer () {
        if (!playerIsMakingAHit && !isMakingFirstService) {
            AnimatePlayerMotion();
        } else {
            StopPlayerMotion();
        }
    }

    /// <summary>
    /// The hit states restart whenever HitAnimationFinished reports false, and the behaviour states
    /// whenever the animator asks for it.
    /// </summary>
    void ResetAnimations () {
        if (!playerAnimator.HitAnimationFinished ()) {
            playerAnimator.RestartHitAnimationStates ();
        }
        if (playerAnimator.shouldRestartBehaviours()) {
            playerAnimator.RestartBehaviourAnimationStates ();
        }
    }

    private void AnimatePlayerMotion () {
        if (!isAnimatingFirstService && playerAnimator != null) 
            SetPlayerCurrentAnimation();
    }

    /// <summary>
    /// Once the ball heads to the frontis, no hit can start until a PrepareHitLayer trigger sets
    /// the flag again.
    /// </summary>
    private void CheckBallStateForPlayerHit () {
        if (gameStatus.ballState == BALL_STATE.FLIGHT_TO_FRONTIS) {
            playerCanStartAHit = false;
        }
    }

    /// <summary>
    /// Forward covers vertical &gt; 0.1, or horizontal beyond ±0.1 with vertical &gt; -0.25. Idle
    /// needs both axes exactly 0. Anything else with vertical ≤ 0.25 animates backwards, so (h
    /// 0.05, v 0) falls through to backwards.
    /// </summary>
    private void SetPlayerCurrentAnimation () {
        //Forward
        if (playerInputController.getVerticalAxis() > 0.1 || 
            (playerInputController.getHorizontalAxis() > 0.1 && playerInputController.getVerticalAxis() > -0.25) ||
            (playerInputController.getHorizontalAxis() < -0.1 && playerInputController.getVerticalAxis() > -0.25)) {
            playerAnimator.AnimateForward ();
        } else if (playerInputController.getVerticalAxis() == 0.0f && playerInputController.getHorizontalAxis () == 0) {
            playerAnimator.AnimateIdle ();
            // Idle also stops motion, which can trigger a footstep sound.
            StopPlayerMotion();
        } else if (playerInputController.getVerticalAxis () <= 0.25) {
            playerAnimator.AnimateBackwards ();
        }
    }

    /// <summary>
    /// A footstep plays only if the player was moving, more than 1 s has passed since the last one,
    /// and this team is not gameLoaderData.isIA.
    /// </summary>
    private void StopPlayerMotion () {
        if (movingDiretion != PLAYER_DIRECTION.STAY && lastTrainerSound > TIME_BETWEEN_TRAINER_SOUND && gameLoaderData.isIA != currentPlayerTeam) {
            lastTrainerSound = 0;
            PlayTrainersSound();
        }
                
        movingDiretion = PLAYER_DIRECTION.STAY;

        GetComponent <Rigidbody> ().velocity = Vector3.zero;
        // Facing 180 degrees about y is the rest orientation the movement angles are built around.
        transform.GetComponent <Transform> ().rotation = Quaternion.Euler (new Vector3 (0, 180, 0));
        playerAnimator.StopPlayerMotion ();
        playerInputController.SetHorizontalAndVerticalInputAxis (0, 0); 
    }

    /// <summary>
    /// Vertical &gt; 0.1 moves forward, as does vertical between -0.25 and 0.1 with nonzero
    /// horizontal. Vertical ≤ -0.25 moves backwards. Otherwise, for example v 0.1 exactly or h 0,
    /// no velocity is set here.
    /// </summary>
    public void MovePlayer () {
        if (playerInputController.getVerticalAxis () > 0.1f) {
            MovePlayerForward ();
        } else if (playerInputController.getVerticalAxis () < 0.1f && playerInputController.getVerticalAxis () > -0.25f && 
                    playerInputController.getHorizontalAxis () != 0) {
            MovePlayerForward ();
        } else if (playerInputController.getVerticalAxis () <= -0.25f) {
            MovePlayerBackwards ();
        }
    }

	/// <summary>
	/// The first velocity assignment is overwritten by targetVelocity below, so the rigidbody ends
	/// with the input-based velocity.
	/// </summary>
	void MovePlayerForward () {
        GetComponent <Rigidbody> ().velocity       = Vector3.forward * this.SPEED_CORRECTION * 
                                                        GetComponent <PlayerData> ().speed;

        movingDiretion              = PLAYER_DIRECTION.FORWARD;

		// Degrees from the axes plus 180: (h 0, v 1) gives 180, the rest facing; (h 1, v 0) gives
		// 270.
		float angulo                = Mathf.Atan2 (playerInputController.getHorizontalAxis (), playerInputController.getVerticalAxis())*Mathf.Rad2Deg + 180;

		// Axes are negated to map input to world movement. Example: speed 5, h 0.3, v 0.4 gives
		// (-1.2, 0, -1.6).
		Vector3 targetVelocity      = new Vector3 (-SPEED_CORRECTION * GetComponent<PlayerData>().speed * playerInputController.getHorizontalAxis (), 0f, 
																		-SPEED_CORRECTION * GetComponent <PlayerData> ().speed * playerInputController.getVerticalAxis ());

        // Normalizing makes speed independent of stick deflection, so the example becomes (-2.4,
        // 0, -3.2) with magnitude 4.
        targetVelocity              = targetVelocity.normalized * (this.SPEED_CORRECTION * GetComponent <PlayerData> ().speed);
        GetComponent <Rigidbody>().velocity       = targetVelocity;

		transform.GetComponent<Transform> ().rotation   = Quaternion.Euler (new Vector3 (0, angulo, 0));
        Debug.Log(GetComponent <Rigidbody>().velocity.magnitude);
    }

	/// <summary>
	/// Uses the same velocity formula as forward, but builds the angle from negated vertical and
	/// applies it negated: (h 0, v -1) gives 180, then a rotation of -180.
	/// </summary>
	void MovePlayerBackwards() {
		float angulo                    = Mathf.Atan2 (playerInputController.getHorizontalAxis (), -playerInputController.getVerticalAxis())*Mathf.Rad2Deg + 180;
        Debug.Log("backward");
        movingDiretion                  = PLAYER_DIRECTION.BACKWARD;

		Vector3 targetVelocity          = new Vector3 (-SPEED_CORRECTION * GetComponent <PlayerData> ().speed * playerInputController.getHorizontalAxis (), 0f, 
																		-SPEED_CORRECTION * GetComponent <PlayerData> ().speed * playerInputController.getVerticalAxis ());

        targetVelocity                  = targetVelocity.normalized * (SPEED_CORRECTION * GetComponent <PlayerData> ().speed);
        GetComponent <Rigidbody> ().velocity  = targetVelocity;

		transform.GetComponent <Transform> ().rotation  = Quaternion.Euler (new Vector3 (0, -angulo, 0));
	}

    private void PlayTrainersSound() {
        // The integer Range excludes its maximum, so this yields 0 or 1 and picks either clip with
        // equal chance.
        int trainerSound = UnityEngine.Random.Range (0, 2);
        AUDIOS audioIdToPlay;
        if (trainerSound == 0) {
            audioIdToPlay = AUDIOS.ZAPATILLAS1;
        } else {
            audioIdToPlay = AUDIOS.ZAPATILLAS2;
        }
        SingletonPelota <AudioManager>.Instance.playAudio (audioIdToPlay, 1, 4.0f, false, true, this.gameObject);
    }

    /// <summary>
    /// Runs each physics step while overlapping. In the prepare zone, while this team receives the
    /// ball, the circle shows NORMAL if the ball is ahead in z and GRAY otherwise unless a hit is
    /// in progress.
    /// </summary>
    void OnTriggerStay (Collider other) {
        GameObject otherGameObject      = other.gameObject;
        int otherLayer                  = otherGameObject.layer;

        if (otherLayer == LayerMask.NameToLayer ("PrepareHitLayer") && playerCanHit()) {
            if (ballObject.transform.position.z > transform.position.z && stateCircleController) {
                stateCircleController.circleState   = StateCircleController.CIRCLE_HIT_STATE.NORMAL;
            } else if (stateCircleController && !playerIsMakingAHit) {
                stateCircleController.circleState   = StateCircleController.CIRCLE_HIT_STATE.GRAY;
            }
            playerCanStartAHit = true;    
        } else if (otherLayer == LayerMask.NameToLayer ("BadHitZoneLayer")) {
            playerIsInGoodHitPosition = false;
        }
    }

    private bool playerCanHit () {
        // True only when the ball is flying to the player and this team is the one to hit.
        if (gameStatus.ballState == BALL_STATE.FLIGHT_TO_PLAYER && gameStatus.teamToHit == currentPlayerTeam) {
            return true;
        }

        return false;
    }

    /// <summary>
    /// The three checks are independent: a ball leaving during a hit resets hit states whatever
    /// other layer checks matched.
    /// </summary>
    void OnTriggerExit (Collider other) {
        GameObject otherGameObject      = other.gameObject;
        int otherLayer                  = otherGameObject.layer;

        if (otherLayer == LayerMask.NameToLayer ("PrepareHitLayer")) {
            if (stateCircleController) {
                stateCircleController.circleState   = StateCircleController.CIRCLE_HIT_STATE.NORMAL;
            }
            playerCanStartAHit = false;
        } else if (otherLayer == LayerMask.NameToLayer ("BadHitZoneLayer")) {
            playerIsInGoodHitPosition = true;
        }

        if (otherLayer == LayerMask.NameToLayer ("BallLayer") && playerIsMakingAHit) {
            ResetHitStates ();
        }
    }

    /// <summary>
    /// Requires a button touch and a ball flying to the player; then either ballInRadius, or the
    /// ball ahead in z while a hit is already in progress.
    /// </summary>
    public bool BallCanBeHitted() {
        if (playerInputController.buttonTouched && gameStatus.ballState == BALL_STATE.FLIGHT_TO_PLAYER) {
            if (ballInRadius) {
                return true;
            } else if (ballObject.transform.position.z > transform.position.z && playerIsMakingAHit) {
                return true;
            } else {
                return false;
            }
        } 
        return false;
    }

    /// <summary>
    /// Arms a one-shot flag consumed by the next HitInputReceived.
    /// </summary>
    public void LetPlayerAnimate () {
        playerShouldAnimateHit = true;
    }

    /// <summary>
    /// Same as WillStartHitting minus the hit-type initialisation.
    /// </summary>
    public void StartAHit () {
        ResetHitVelocity();
        playerIsMakingAHit = true;
    }

    private void ShowDirectionArrow() {
        if (directionArrowController) {
            directionArrowController.SetEnabled(true);
        }
    }

    private void HideDirectionArrow() {
        if (directionArrowController) {
            directionArrowController.SetEnabled(false);
        }
    }

    /// <summary>
    /// Each call re-enables the arrow before rotating it.
    /// </summary>
    public void SetDirectionArrowRotation(Vector3 direction) {
        if (directionArrowController) {
            ShowDirectionArrow();
            directionArrowController.SetRotation(direction);
        }
    }

    /// <summary>
    /// The circle reset is delayed 0.2 s through Invoke by method name, so the accuracy colour
    /// stays visible briefly. Renaming ResetStateCircle would silently stop it.
    /// </summary>
    public void ResetHitStates () {
        ballInRadius            = false;
        playerIsMakingAHit      = false;
        playerCanStartAHit      = false;

        playerInputController.resetHitStates(); 
        HideDirectionArrow();
        Invoke("ResetStateCircle", 0.2f);
    }

    private void ResetStateCircle() {
        if (stateCircleController) {
            stateCircleController.circleState   = StateCircleController.CIRCLE_HIT_STATE.NORMAL;
        } 
    }

    public void SetStateCircleAccuracy(ACCURACY accuracy) {
        if (stateCircleController) {
            // HIGH maps to GREEN, NORMAL to ORANGE and LOW to RED; other values leave the circle
            // unchanged.
            switch (accuracy) {
                case ACCURACY.HIGH:
                    stateCircleController.circleState   = StateCircleController.CIRCLE_HIT_STATE.GREEN;
                    break;
                case ACCURACY.NORMAL:
                    stateCircleController.circleState   = StateCircleController.CIRCLE_HIT_STATE.ORANGE;
                    break;
                case ACCURACY.LOW:
                    stateCircleController.circleState   = StateCircleController.CIRCLE_HIT_STATE.RED;
                    break;
                default:
                    break;
            }
        } 
    }

    public bool PlayerCanStartAHit () {
        // Example: player z 10 and ball z 11.5 gives 11.5 < 12, so the flag is returned; ball z 12
        // gives false.
        if (ballObject.transform.position.z < transform.position.z + Z_ERROR_DISTANCE) {
            return playerCanStartAHit;
        }
        return false;
    }

    public void HitInputReceived (float x, float deltaTime, HIT_TYPE playerHitType) {
        // The current vertical band, computed in Update, selects the hit height.
        hitController.PrepareHitWithXVelocity (x, deltaTime, ballCurrentPosY);

        playerAnimator.SetHitSpeed                  (GetCorrectHitAnimSpeed ());
        playerAnimator.SetHitBallPosition           (ballCurrentPosX, ballCurrentPosY);

        // The hit animation fires once per LetPlayerAnimate, though the hit is prepared on every
        // call.
        if (playerShouldAnimateHit) {
            playerShouldAnimateHit = false;
            playerAnimator.AnimatePlayerHit         (playerHitType);
        }
    }   

    public void SetFirstServiceDirection (float x) {
        hitController.SetFirstServiceDirection      (x);
    }

    /// <summary>
    /// Acts only while WAITING_FOR_SERVICE. Because the count is not reset here, later touches keep
    /// taking the stop-and-serve branch until InitPlayerSettings.
    /// </summary>
    public void MakeFirstService () {
        if (gameStatus.getBallState () == BALL_STATE.WAITING_FOR_SERVICE) {
            if (firstServiceTouchCount == 0) {
                firstServiceTouchCount++;
                FirstServiceBar.GetComponent <FirstServiceBar> ().StartFirstService ();
            } else {
                FirstServiceBar.GetComponent <FirstServiceBar> ().StopFirstService ();
                ACCURACY accuracy = FirstServiceBar.GetComponent <FirstServiceBar> ().GetAFirstServiceAccuracy ();
                isMakingFirstService = false;

                hitController.MakeFirstServiceWithAccuracy (accuracy, FirstServiceBar.GetComponent <FirstServiceBar> ().DistanceToTheTopOfTheBar);

            }
        }
    }

    private float GetCorrectHitAnimSpeed () {
        BallBehaviours ballBehaviours = ballObject.GetComponent <BallBehaviours> ();
        // The ball's time to reach the player's z is used directly as the hit animation speed.
        return ballBehaviours.CalculateTimeToReachThePlayer (transform.position.z);
    }

    public bool isPlayerHitting () {
        // Returns false while layer 1 is in "HitLayer.Any state", and true otherwise, including
        // when playerAnimator is missing.
        if (playerAnimator && playerAnimator.IsAnimatingStateInLayer ("HitLayer.Any state", 1)) {
            return false;
        } else {
            return true;
        }
    }

    public void SetXAndYModifiers () {
        setXModifier ();
        setYModifier ();
    }

    private void setXModifier () {
        HAND hitterHand = GetHitterHand ();

        if (hitterHand == HAND.LEFT_HANDED) {
            xAxisHitModifier            = MODIFIER_X;
        } else {
            xAxisHitModifier            = MODIFIER_X * -1;
        }
    }

    /// <summary>
    /// Left-handed when the ball's x is equal to or greater than the player's x.
    /// </summary>
    public HAND GetHitterHand () {
        ballCurrentPosX               = getBallPositionInXAxis ();
        if (ballCurrentPosX == XY_POSITION.LEFT) {
            return HAND.LEFT_HANDED;
        } else {
            return HAND.RIGHT_HANDED;
        }
    }

    private void setYModifier () {
        XY_POSITION ballPosition = GetBallHeigth ();

        if (ballPosition == XY_POSITION.UP) {
            // The ball counts as UP when it is at least 1.3 above the player's origin.
            yAxisHitModifier            = SimpleHitController.ALTURA_VOLEA;
        } else {
            yAxisHitModifier            = SimpleHitController.ALTURA_SOTAMANO;
        }
    }

    public XY_POSITION GetBallHeigth () {
        ballCurrentPosY                 = getBallPositionInYAxis ();
        if (ballCurrentPosY == XY_POSITION.UP) {
            return XY_POSITION.UP;
        } else {
            return XY_POSITION.DOWN;
        }
    }

    private float GetBallVelocity() {
        // Only the z component of the ball's velocity is returned.
        return ballObject.GetComponent <Rigidbody> ().velocity.z;
    }

    //posiciones relativas segun el player
    private XY_POSITION getBallPositionInXAxis () {
        // A smaller world x gives RIGHT, equal or greater gives LEFT: ball x 1 and player x 2
        // gives RIGHT.
        if (ballObject.transform.position.x < transform.position.x) {
            return XY_POSITION.RIGHT;
        } else {
            return XY_POSITION.LEFT;
        }
    }

    //posiciones relativas segun el player
    private XY_POSITION getBallPositionInYAxis () {
        // A ball exactly 1.3 above the player's origin counts as UP.
        if (ballObject.transform.position.y < transform.position.y + 1.3f) {
            return XY_POSITION.DOWN;
        } else {
            return XY_POSITION.UP;
        }
    }

    public void setAnimatorBools(string id, bool value){
        playerAnimator.setAnimatorBools (id,value);
    }

    public void SetHorizontalAndVerticalInputAxis(float h_, float v_){
        playerInputController.SetHorizontalAndVerticalInputAxis (h_, v_);
    }

    public void WillStartHitting (HIT_TYPE playerHitType) {
        ResetHitVelocity        ();
        hitController.            InitHitWithType (playerHitType);
        playerIsMakingAHit       = true;
    }

    private void ResetHitVelocity () {
        hitController.ResetBallVelocity();
    }

    public void PlayerFailed () {
        playerAnimator.AnimatePlayerFailed   ();
    }

    public void PlayerScored () {
        playerAnimator.AnimatePlayerScored ();
    }

    public HIT_POSITION GetPlayerHitPosition () {
        // The zone is found by name on every call; a z beyond it counts as REAR.
        GameObject frontZone            =  GameObject.Find ("Front_zone").gameObject;

        if (transform.position.z > frontZone.transform.position.z) {
            return HIT_POSITION.REAR;
        } else {
            return HIT_POSITION.FRONT;
        }
    }

    public bool isPlayerInGoodPosition () {
        return playerIsInGoodHitPosition;
    }

    /// <summary>
    /// Movement stays locked until StopFirstService; the serving side follows the ball's side.
    /// </summary>
    public void AnimFirstService () {
        isAnimatingFirstService = true;
        if (GetHitterHand () == HAND.LEFT_HANDED) {
            playerAnimator.AnimateFirstServiceLeft();
        } else {
            playerAnimator.AnimateFirstServiceRight();
        }
    }

    public void AnimatePlayerWarmUp () {
        // isWarming is cleared by StopPlayerBehaviourAnimation.
        isWarming = true;
        playerAnimator.AnimatePlayerWarmUp();
    }

    public void AnimateTournamentWon () {
        playerAnimator.AnimateTournamentWon();
    }

    public void StopPlayerBehaviourAnimation () {
        isWarming = false;
        playerAnimator.RestartBehaviourAnimationStates();
    }

    public void StopFirstService () {
        isAnimatingFirstService = false;
        playerAnimator.StopFirstService();
    }
}
