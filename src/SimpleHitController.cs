/*
 * Computes the ball's launch velocity for a player's hit and applies it to the ball's rigidbody,
 * with separate handling for bad hits and the first service. At Start it adds its own X, Y and Z
 * force calculator components. InitHitWithType sets the hit type and resets the X calculator.
 * PrepareHitWithXVelocity then rolls accuracy, may downgrade the type, and computes Z, then Y,
 * then X before trying the hit. The first service runs on timers: a walk to the service zone and a
 * delayed strike share FIRST_SERVICE_TIME, and the result is reported FIRST_SERVICE_TIME_FAILURE
 * seconds after the strike.
 */
using System.Collections;
using UnityEngine;

public class SimpleHitController : MonoBehaviour
{
    public const float MAX_FORCE_X = 30f; //Average force for curving a ball in a simple hit

	public const float ALTURA_VOLEA = 2.0f;
	public const float ALTURA_SOTAMANO = 0.7f;
	/// <summary>
	/// The walk to the service zone and the delayed FirstServiceHitBall both use this length, so
	/// the ball is struck as the walk ends.
	/// </summary>
	private const float FIRST_SERVICE_TIME = 1.2f;
	/// <summary>
	/// Delay between the first-service strike and the report of its result to GameController.
	/// </summary>
	private const float FIRST_SERVICE_TIME_FAILURE = 2.2f;

	private PlayerController player;
	private float min_force_Y; //The min Y force a player can hit, depends on the hit type
    private float max_force_Y; //The max Y force a player can hit, depends on the hit type

	private float velocityX;
	private float velocityY;
	private float velocityZ;
	/// <summary>
	/// X velocity chosen by SetFirstServiceDirection and kept until FirstServiceHitBall uses it and
	/// sets it back to zero.
	/// </summary>
	private float firstServiceXvelocity;

	/// <summary>
	/// Seconds spent standing still while preparing a hit. Any movement resets it, and so does each
	/// good or bad hit. getHittingTime exposes it.
	/// </summary>
	private float timeInHitState = 0;

	private HIT_TYPE hitType;
    private float desiredZdistance;
    /// <summary>
    /// Offsets set by HandlePrecisionPenalty. A LOW roll leaves them at their last values, but
    /// MakeABadHit then replaces every velocity computed with them.
    /// </summary>
    private int randomPrecisionPenaltyX;
    private int randomPrecisionPenaltyY;
    private ZForceCalculator zForceCalculator;
	private YForceCalculator yForceCalculator;
	private XForceCalculator xForceCalculator;
	private GameObject serviceZone;
    private bool playerWillFail;
    private GameObject gameController;
    private ACCURACY firstServiceAcc;
    /// <summary>
    /// Default only. MakeFirstServiceWithAccuracy overwrites it before every first service.
    /// </summary>
    private float distanceToTheTopOfTheServiceBar = 20;
	
	// Use this for initialization
	void Start()
	{
        // Each calculator is added here, so this Start must run before InitHitWithType or
        // PrepareHitWithXVelocity uses them.
        zForceCalculator = gameObject.AddComponent<ZForceCalculator>();
        yForceCalculator = gameObject.AddComponent<YForceCalculator>();
        xForceCalculator = gameObject.AddComponent<XForceCalculator>();
        gameController = GameObject.Find("GameController");

		ResetBallVelocity();
		this.player = GetComponent<PlayerController>();
		serviceZone = GameObject.Find ("ServiceZone");
	}
	
	/// <summary>
	/// Clearing needsToBeInitiated's state and the X velocity makes the next TWO_SIDES call compute
	/// a fresh base velocity instead of steering the previous hit's velocity.
	/// </summary>
	public void InitHitWithType(HIT_TYPE hitType){
		this.hitType = hitType;
        playerWillFail = false;
        xForceCalculator.needsToBeInitiated = true;
        xForceCalculator.ResetVelocity();
	}

    /// <summary>
    /// Only LOW and TWO_SIDES can return false, and only when the player stands beyond the allowed
    /// hit zone. Every other type returns true.
    /// </summary>
    public bool PlayerWillHitCorrectly()
    {
        if (hitType == HIT_TYPE.GAP || hitType == HIT_TYPE.NORMAL)
        {
            return true;
        }

        else if (hitType == HIT_TYPE.LOW || hitType == HIT_TYPE.TWO_SIDES)
        {
            if (PlayerIsAtCorrectDistance())
            {
                return true;
            }
            else
                return false;
        }
        
        return true;
    }

    //Check if the player is at a correct distance to curve. 2 Sides and Low needs to be at a certain distance to curve
    private bool PlayerIsAtCorrectDistance()
    {
        // The fourth hit zone of ZForceCalculator is the limit. For example, with that zone at z
        // 10, a player at z 12 fails and a player at z 8 passes.
        if (this.player.transform.position.z > zForceCalculator.ZAxisHitZones[3].position.z)
        {
            return false;
        }
        return true;
    }
	
	//Handle how accurate is the players hit. Low accuracy means a bad shot
	private void HandlePrecisionPenalty()
    {
        PlayerAccuracyCalculator accuracyCalculator = GetComponent<PlayerAccuracyCalculator>();
        ACCURACY playerAccuracy = accuracyCalculator.getActualAccuracy();
        player.SetStateCircleAccuracy(playerAccuracy);
        switch (playerAccuracy)
        {
            //Normal accuracy, we apply a random penalty to the hit
            case ACCURACY.NORMAL:
                playerWillFail = false;
                // Unity's integer Random.Range excludes its maximum, so X ranges over -5 to 4 and
                // Y over -1 to 1.
                randomPrecisionPenaltyX = Random.Range(-5, 5);
                randomPrecisionPenaltyY = Random.Range(-1, 2);
                break;
            //Low accuracy, a bad hit
            case ACCURACY.LOW:
                playerWillFail = true;
                break;
            //High accuracy, the best hit possible
            case ACCURACY.HIGH:
                playerWillFail = false;
                randomPrecisionPenaltyX = 0;
                randomPrecisionPenaltyY = 0;
                break;
        }
    }


	/// <summary>
	/// The order matters: accuracy is rolled first, then a too-distant LOW or TWO_SIDES hit is
	/// turned into NORMAL before any force is computed. Z is computed before Y because Y uses
	/// velocityZ, and X uses both.
	/// </summary>
	public void PrepareHitWithXVelocity(float x,float deltatime,XY_POSITION ballCurrentPosY)
	{
        HandlePrecisionPenalty();
        CheckSpecialHitDistanceAndModifyType();

		SetHitStats(deltatime);
		SetBallZVelocity (ballCurrentPosY);
        SetBallYVelocity();
		managePlayerHit (x);
	}

	private void SetPlayerDirectionArrow(float xVelocity){
		// The arrow's X is the hit's X velocity negated, its Y is fixed at 1, and its Z is the
		// final Z speed. For example, velocityX 3, velocityZ 20 and power 5 give (-3, 1, 25).
		Vector3 directionForArrow = new Vector3 (-xVelocity,1.0f,velocityZ+GetComponent<PlayerData>().power);
		player.SetDirectionArrowRotation (directionForArrow);
	}

	private void SetHitStats(float deltatime){
		// For example, three still calls of 0.02 s give 0.06 s. One call while moving sets the
		// value back to 0.
		if (!GetComponent<PlayerPositionTracker> ().getIsPlayerMoving ()) {
			timeInHitState += deltatime;
		} else {
			timeInHitState = 0.0f;
		}
	}

	public void managePlayerHit(float x)
    {
			setBallXVelocity( x);
			// The arrow shows this hit's X velocity, before the hit resets the player's hit states.
			if (!player.isMakingFirstService && player.playerIsMakingAHit) {
				SetPlayerDirectionArrow (velocityX);
			}
			// If the ball can't be hit, nothing is applied, and the velocities are recomputed on
			// the next call.
			TryToHitTheBall();
	}

	private void setBallXVelocity(float axisX)
    {
        velocityX = xForceCalculator.GetXForceForPlayerWithAxisXVelocityAndHittype(axisX, velocityZ, velocityY, hitType, randomPrecisionPenaltyX);
	}

	private void SetBallZVelocity(XY_POSITION ballCurrentPosY){
        velocityZ = zForceCalculator.GetZForceForPlayerPositionAndHitType(player.transform.position.z, hitType,ballCurrentPosY);
	}

	private void SetBallYVelocity()
    {
        velocityY = yForceCalculator.GetYForceForPlayerWithHitTypeAndZvelocity(hitType, velocityZ,randomPrecisionPenaltyY);
    }

    //Check if the giving velocity and position is correct and hit the ball. Otherwise, do a fail hit
    private void TryToHitTheBall()
    {
            if (player.BallCanBeHitted())
            {
                if (playerWillFail)
                {
                    MakeABadHit();
                }
                else
                {
                    makeHit();
                }
            }
	}

	//Set all parameters and vell to the Rigidbody and calculate Frontis shadow position to give to the ball
	private void makeHit()
    {
		PlayHandSound();
		// The player's power is added only when the hit is applied. The force calculators add the
		// same power when they work out flight time, so their targets match this speed.
		float finalZVel=velocityZ+GetComponent<PlayerData>().power;	
		Rigidbody rigidBody = player.ballObject.GetComponent<Rigidbody>();
		// The velocity is zeroed first so the VelocityChange below sets exactly the computed
		// velocity rather than adding to the ball's old motion.
		rigidBody.velocity = Vector3.zero;
		// The ball is placed at the same start point the calculators assume: the player's position
		// plus the X and Y hit modifiers.
		player.ballObject.transform.position = new Vector3 (transform.position.x + player.xAxisHitModifier, transform.position.y + player.yAxisHitModifier, transform.position.z);

		CalculateFrontisBallPosition (velocityX, velocityY, finalZVel);
		// Z is applied negated because flight time is measured as the player's z divided by the
		// speed, which means the ball travels toward z 0.
		rigidBody.AddForce(velocityX,velocityY,-finalZVel,ForceMode.VelocityChange);
		timeInHitState = 0;
		gameController.GetComponent<GameStatus> ().setPermuteAttackDefensePlayerMode ();
		player.ballObject.GetComponent<BallBehaviours> ().setBallFlyingToFrontis ();
		player.ballObject.GetComponent<BallBehaviours> ().lastHitType = hitType;
		GetComponent<PlayerStaminaHelper> ().PlayerMakeAHit (hitType);
		// Hit states are reset last, after the ball, game status, stamina and last hit type are
		// updated.
		player.ResetHitStates ();

	}

	private void PlayHandSound(){
		// Random.Range(0, 2) returns 0 or 1, so each hand sound has equal odds.
		int hand = Random.Range(0,2);
		AUDIOS toPlay = AUDIOS.MANO1;
		if(hand == 0){
			toPlay = AUDIOS.MANO1;
		}else{
			toPlay = AUDIOS.MANO2;
		}
		SingletonPelota<AudioManager>.Instance.playAudio(toPlay, 1f,10f, false ,true,this.gameObject,0);
	}

	//Projects the ball trajectory to know where will the forntis shadow be
	private void CalculateFrontisBallPosition(float totalXforce, float totalYforce, float totalZforce)
    {
		// t is the time for the ball to reach z 0. The height there is y0 + vy*t - g*t²/2. For
		// example, z 20 at speed 25 gives t 0.8 and a gravity drop of about 3.1.
		float t = transform.position.z /totalZforce;
		float c = -Physics.gravity.y*Mathf.Pow(t,2);
        float distX = player.ballObject.transform.position.x + totalXforce * t;
        float distY = player.ballObject.transform.position.y + totalYforce * t - (c / 2);
		Vector2 frontisBoucePosition = new Vector2 (distX, distY);
		player.ballObject.GetComponent<BallBehaviours>().UpdateFrontisShadow (frontisBoucePosition);
	}

    //Set the way of playing for GAP and 2SIDES hits. 2SIDES and LOW needs to handle a distance to do it properly
    private void CheckSpecialHitDistanceAndModifyType()
    {
        // The type is rewritten here, so the calculators and the ball's lastHitType see NORMAL
        // instead of the requested type.
        if (hitType == HIT_TYPE.LOW || hitType == HIT_TYPE.TWO_SIDES)
        {
            if (!PlayerIsAtCorrectDistance())
            {
                hitType = HIT_TYPE.NORMAL;
            }
        }
    }

    //Throw a ball up in the air to indicate the player did a bad hit
	private void MakeABadHit(){
		// The bad hit's Z velocity is positive, so the ball pops up and moves away from z 0. It is
		// marked invalid and GameController is told.
		velocityX = 0; 
		velocityY = 4;
		velocityZ = 2;

		Rigidbody rigidBody = player.ballObject.GetComponent<Rigidbody> ();
		rigidBody.velocity = Vector3.zero;
        player.ballObject.transform.position = new Vector3(transform.position.x + player.xAxisHitModifier, transform.position.y + player.yAxisHitModifier, transform.position.z);
        rigidBody.AddForce(velocityX, velocityY, velocityZ, ForceMode.VelocityChange);
		timeInHitState = 0;
        gameController.GetComponent<GameStatus>().setPermuteAttackDefensePlayerMode();

		player.ballObject.GetComponent<BallBehaviours> ().SetBallInvalid ();
        player.ResetHitStates();
        gameController.GetComponent<GameController>().PlayerDoABadHit();
	}

	public void ResetBallVelocity(){
		velocityX = 0;
        velocityY = 0;
        velocityZ = 0;
	}

	public void SetFirstServiceDirection(float axisX)
    {
		// These Y and Z values only shape the X velocity and the arrow. FirstServiceHitBall later
		// picks Z from accuracy.
		velocityY = 12;
		velocityZ = 20;
        firstServiceXvelocity = 0;
		firstServiceXvelocity = xForceCalculator.GetXForceForPlayerWithAxisXVelocityAndHittype (axisX,velocityZ,velocityY, HIT_TYPE.NORMAL,0);
		//Does not hit the ball.
		SetPlayerDirectionArrow (firstServiceXvelocity);
	}

	public void MakeFirstServiceWithAccuracy(ACCURACY firstServiceAcc, float distanceToTheTopOfTheServiceBar_)
    {
        xForceCalculator.ResetVelocity();
		this.firstServiceAcc = firstServiceAcc;
		player.AnimFirstService ();
		// The walk and the Invoke both run over FIRST_SERVICE_TIME, so the strike happens as the
		// player arrives.
		StartCoroutine (MovePlayer (transform.position, serviceZone.transform.position));
		this.distanceToTheTopOfTheServiceBar = distanceToTheTopOfTheServiceBar_;
		Invoke("FirstServiceHitBall",FIRST_SERVICE_TIME);
	}
	private void FirstServiceHitBall()
    {
		player.StopFirstService ();
		//Comprobar si es impulso a 25, a 10 o normal y en función de eso mandar el impulso
		velocityZ = GetFirstServiceVelocityForAccuracy (firstServiceAcc);

		velocityY = 12;
		
		// The ball is shown only at the moment of the service strike.
		player.ballObject.renderer.enabled = true;
		
		Rigidbody rigidBody = player.ballObject.GetComponent<Rigidbody>();
		player.ballObject.transform.position = new Vector3 (transform.position.x + player.xAxisHitModifier, transform.position.y + player.yAxisHitModifier, player.transform.position.z);
		
		CalculateFrontisBallPosition (firstServiceXvelocity, velocityY, velocityZ);		
		// Unlike makeHit, the old velocity isn't zeroed here and power isn't added. The Z speed
		// comes straight from accuracy.
		rigidBody.AddForce (firstServiceXvelocity, velocityY, -velocityZ, ForceMode.VelocityChange);
		
        gameController.GetComponent<GameStatus>().setPermuteAttackDefensePlayerMode();
        // The accuracy is captured now, so a later service can't change which result this one
        // reports.
        StartCoroutine(FailureNotifier(firstServiceAcc, FIRST_SERVICE_TIME_FAILURE));
        player.ballObject.GetComponent<BallBehaviours>().setBallFlyingToFrontis();
        player.ResetHitStates();
        // Zeroed so the next service begins with no X velocity unless SetFirstServiceDirection
        // runs again.
        firstServiceXvelocity = 0;
		PlayHandSound();
	}

	/// <summary>
	/// HIGH gives 25 and LOW gives 10. Any other accuracy is weighted by its distance to the top of
	/// the service bar.
	/// </summary>
	private float GetFirstServiceVelocityForAccuracy(ACCURACY firstServiceAcc)
    {
		Debug.Log("Accuracy:" + firstServiceAcc);
        if (firstServiceAcc == ACCURACY.HIGH)
        {
			return 25f;
        }
        if (firstServiceAcc == ACCURACY.LOW)
        {
            return 10f;
        }
		return getPonderatedVelocity();
	}
	
	/// <summary>
	/// Smaller distances give faster serves: under 60 gives 21, under 100 gives 20, under 140 gives
	/// 19, under 180 gives 18, under 200 gives 17, under 260 gives 16, and over 260 gives 15. For
	/// example, 130 gives 19 and 150 gives 18. Exactly 260 passes every test and reaches the final
	/// 18.
	/// </summary>
	private float getPonderatedVelocity()
	{
		Debug.Log("Distance Punto alto a comparar" + distanceToTheTopOfTheServiceBar);

		if (distanceToTheTopOfTheServiceBar < 20) {//20px
			return 21f;
		}
		else if (distanceToTheTopOfTheServiceBar > 260) {//260px
			return 15f;
		} 
		else if (distanceToTheTopOfTheServiceBar < 60) {//60px
			return 21f;
		}
		else if (distanceToTheTopOfTheServiceBar < 100 ){//100px
			return 20f;
		}
		else if (distanceToTheTopOfTheServiceBar < 140 ){//140px
			return 19f;
		}
		else if (distanceToTheTopOfTheServiceBar < 180 ){//180px
			return 18f;
		}
		else if (distanceToTheTopOfTheServiceBar < 200 ){//200px
			return 17f;
		}
		else if (distanceToTheTopOfTheServiceBar < 260) //260px
		{
			return 16f;
		}
		
		return 18;
	}
	
    /// <summary>
    /// After the wait, HIGH reports a half failure, LOW a failure and NORMAL a success. Any other
    /// accuracy reports nothing.
    /// </summary>
    private IEnumerator FailureNotifier(ACCURACY firstServiceAcc, float time)
    {
        yield return new WaitForSeconds(time);

        if(firstServiceAcc == ACCURACY.HIGH)
        {
            gameController.GetComponent<GameController>().KickOffHalfFailure();
        }
        else if(firstServiceAcc == ACCURACY.LOW)
        {
			gameController.GetComponent<GameController>().KickOffFailure();
		}
		else if(firstServiceAcc == ACCURACY.NORMAL)
		{
			gameController.GetComponent<GameController>().KickOffSuccess();
		}
        
    }

    /// <summary>
    /// The interpolation fraction is elapsed time over FIRST_SERVICE_TIME. For example, 0.6 s gives
    /// 0.5. The last frame stops below 1, so the position is set to the target after the loop.
    /// </summary>
    private IEnumerator MovePlayer(Vector3 source, Vector3 target)
    {
        float startTime = Time.time;
        while (Time.time < startTime + FIRST_SERVICE_TIME)
        {
            player.transform.position = Vector3.Lerp(source, target, (Time.time - startTime) / FIRST_SERVICE_TIME);
            yield return null;
        }
        transform.position = target;
    }

	/// <summary>
	/// Returns the still time accumulated by SetHitStats.
	/// </summary>
	public float getHittingTime() {
		return timeInHitState;
	}

}
