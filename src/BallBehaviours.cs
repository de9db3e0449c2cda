/*
 * Updates the ball's helper visuals and game state around its contacts. Each frame Update moves
 * the floor shadow under the ball and enables the mark and hit-zone collider according to
 * GameStatus.ballState. When the ball leaves the front or left wall, OnCollisionExit projects the
 * first and second floor bounces from the current velocity, places Mark and Mark2 there and
 * stretches the hit-zone collider between them; a front-wall exit also sets FLIGHT_TO_PLAYER and
 * calls setPermuteTeamToHit. A floor exit re-projects only the second bounce from the contact
 * velocity. Trigger contacts call BallHitOutOfGameField or play a surface sound.
 */
using UnityEngine;

public class BallBehaviours : MonoBehaviour {

	/// <summary>
	/// Floor height for the bounce projections; each projection loop stops at its first sample at
	/// or below it.
	/// </summary>
	public float FLOOR_LEVEL_Y;
	public GameObject HitZoneCollider;
	
	public bool firstService = true;

	private GameObject mark,mark2, shadowFloor, shadowFrontis;

	private float x, z, y;
	private GameStatus gameStatus;
	private GameController gameController;
	
	private float previousPositionZ;
	private BALL_STATE previousBallState;

    /// <summary>
    /// Time of the sample where CalculateNextBouncePosition reached the floor;
    /// CalculateSecondBouncePosition reads it, so the two must run in that order.
    /// </summary>
    public float firstBounceTime;

    public HIT_TYPE lastHitType;

    // Use this for initialization
    void Start()
    {
        initVariables();
    }

    /// <summary>
    /// Objects are found by name, so the scene must contain Mark, Mark2, ShadowFloor, ShadowFrontis
    /// and GameController; the four helpers start hidden.
    /// </summary>
    void initVariables()
    {
        mark = GameObject.Find("Mark").gameObject;
        mark2 = GameObject.Find("Mark2").gameObject;

        shadowFloor = GameObject.Find("ShadowFloor").gameObject;
        shadowFrontis = GameObject.Find("ShadowFrontis").gameObject;
        shadowFrontis.renderer.enabled = false;
        shadowFloor.renderer.enabled = false;
        mark.renderer.enabled = false;
        mark2.renderer.enabled = false;

        gameStatus = GameObject.Find("GameController").gameObject.transform.GetComponent<GameStatus>();
        gameController = GameObject.Find("GameController").gameObject.transform.GetComponent<GameController>();
    }

	// Update is called once per frame
	void Update () 
	{
		UpdateBallPosition ();
		updateShadow ();
		showOrHideMark ();
		ControlColliderState ();
	}

	void UpdateBallPosition()
	{
		previousPositionZ = this.transform.position.z;
	}

	void setBallFlyingToPlayer()
	{
		// Only a change of state is forwarded, so the bounce count resets once per transition
		// rather than on every contact during the same flight.
		if(previousBallState != BALL_STATE.FLIGHT_TO_PLAYER)
		{
			gameStatus.setBallState(BALL_STATE.FLIGHT_TO_PLAYER);
			previousBallState = BALL_STATE.FLIGHT_TO_PLAYER;
			gameStatus.ballBounces = 0;
		}
	}

	public void setBallFlyingToFrontis()
	{
		if(previousBallState != BALL_STATE.FLIGHT_TO_FRONTIS)
		{
			gameStatus.setBallState(BALL_STATE.FLIGHT_TO_FRONTIS);
			previousBallState = BALL_STATE.FLIGHT_TO_FRONTIS;
			gameStatus.ballBounces = 0;
		}
	}

	public void SetBallInvalid()
	{
		gameStatus.setBallState(BALL_STATE.INVALID);
	}

	void updateShadow()
	{
        if (gameStatus.ballState == BALL_STATE.INVALID || gameStatus.ballState == BALL_STATE.WAITING_FOR_SERVICE)
        {
            shadowFloor.renderer.enabled = false;
            mark.renderer.enabled = false;
        }else
        {
            shadowFloor.renderer.enabled = true;
        }

		
		// Copies only the ball's x and z, keeping the shadow at its own height.
		shadowFloor.transform.position = new Vector3 (this.transform.position.x, shadowFloor.transform.position.y, this.transform.position.z);
	}

	public void UpdateFrontisShadow(Vector2 frontisPosition)
	{
		shadowFrontis.renderer.enabled = true;
		shadowFrontis.transform.position = new Vector3 (frontisPosition.x, frontisPosition.y, shadowFrontis.transform.position.z);
	}

	void showOrHideMark()
	{
		// WAITING_FOR_SERVICE is left untouched here; updateShadow, which runs just before, hides
		// the mark in that state.
		if (gameStatus.ballState == BALL_STATE.FLIGHT_TO_FRONTIS || gameStatus.ballState == BALL_STATE.INVALID) 
		{
			mark.renderer.enabled = false;
		} else if(gameStatus.ballState == BALL_STATE.FLIGHT_TO_PLAYER)
		{
			mark.renderer.enabled = true;			
		}
	}
	
	/// <summary>
	/// Samples y = y0 + vy·t + g·t²/2 every 0.1 s and returns the first sample at or below
	/// FLOOR_LEVEL_Y. With y0 = 2, vy = 0, g = -9.81 and floor 0, t = 0.6 gives y ≈ 0.23 and t =
	/// 0.7 gives y ≈ -0.40, so the 0.7 s sample is returned. A ball already at or below the floor
	/// skips the loop and gets Vector3.zero.
	/// </summary>
	Vector3 CalculateNextBouncePosition()
	{
		Vector3 bouncePosition = Vector3.zero;

		y = this.transform.position.y;
		
		float velocityX = this.rigidbody.velocity.x;
		float velocityY = this.rigidbody.velocity.y;
		float velocityZ = this.rigidbody.velocity.z;
        int counter = 0;
        while (y > FLOOR_LEVEL_Y)
        {
            float t = counter * 0.1f;
            firstBounceTime = t;
            float gravity = Physics.gravity.y * Mathf.Pow(t, 2);

            x = this.transform.position.x + velocityX * t;
            y = this.transform.position.y + velocityY * t - (-gravity / 2);
            z = this.transform.position.z + velocityZ * t;

            bouncePosition = new Vector3(x, y, z);

            counter++;
        }
		return bouncePosition;
	}

    /// <summary>
    /// The rebound vertical speed is the absolute speed at the first bounce minus 1: with vy = 0
    /// and firstBounceTime = 0.7, |0 - 9.81·0.7| - 1 ≈ 5.87, an airtime of about 1.20 s in 0.01 s
    /// steps starting 0.01 above the floor. Horizontal speed is scaled to 74 % in x, and a positive
    /// z speed becomes -vz + vz/1.7, about -0.41·vz, which the z step then negates.
    /// </summary>
    Vector3 CalculateSecondBouncePosition(Vector3 positionInVelocityYZero)
    {
        Vector3 bouncePosition = Vector3.zero;

        float velocityX = this.rigidbody.velocity.x * 0.74f;
        float velocityY = this.rigidbody.velocity.y;
        float velocityZ = this.rigidbody.velocity.z;

        if(velocityZ > 0){
            velocityZ = (-velocityZ + (velocityZ/1.7f));
        }

        float x = 0;
        float z = 0;
        float y = this.transform.position.y;
        float gravityYFirstBounce = Physics.gravity.y * firstBounceTime;
        float newVelocityY = Mathf.Abs(velocityY + gravityYFirstBounce) - 1;
        float newTimeY = 0;
        while (y > FLOOR_LEVEL_Y)
        {
            newTimeY += 0.01f;
            float gravity = -Physics.gravity.y * Mathf.Pow(newTimeY, 2);

            y = FLOOR_LEVEL_Y + 0.01f + newVelocityY * newTimeY - (gravity / 2);
        }

        x = positionInVelocityYZero.x + velocityX * newTimeY;
        z = positionInVelocityYZero.z + (-velocityZ) * newTimeY;

        bouncePosition = new Vector3(x, y, z);

       

        return bouncePosition;
    }

    /**
     * Calcula la posición del segundo bote, a partir del nivel del suelo, del punto de impacto con el suelo y el vector de velocidad
     * a partir del punto de impacto
    */
    Vector3 RecalculateSecondBounceMoreAccurately(Vector3 realVelocity)
    {
        Vector3 bouncePosition = Vector3.zero;
        
        float velocityX = realVelocity.x;
        float velocityY = -realVelocity.y;
        float velocityZ = realVelocity.z;

        float x = 0;
        float z = 0;
        float y = FLOOR_LEVEL_Y + 0.01f;
        float newTimeY = 0;
        while (y > FLOOR_LEVEL_Y)
        {
            newTimeY += 0.01f;
            float gravity = -Physics.gravity.y * Mathf.Pow(newTimeY, 2);

            y = FLOOR_LEVEL_Y + 0.01f + velocityY * newTimeY - (gravity / 2);
        }

        x = mark.transform.position.x - velocityX * newTimeY;
        z = mark.transform.position.z + (-velocityZ) * newTimeY;

        bouncePosition = new Vector3(x, y, z);

        return bouncePosition;
    }


	void ControlColliderState()
	{
		// The hit zone is off while the ball flies to the front wall or is out of play, and on in
		// every other state.
		if (gameStatus.ballState == BALL_STATE.INVALID || gameStatus.ballState == BALL_STATE.FLIGHT_TO_FRONTIS) {
						SetHitColliderEnabled (false);
				} else {
						SetHitColliderEnabled (true);
				}
	}
	
	/// <summary>
	/// Player at z 10, ball at 4 and z speed 3 give 2 s. With zero or negative z speed it returns
	/// 0.1 instead of dividing; a player behind the ball gives a negative time.
	/// </summary>
	public float CalculateTimeToReachThePlayer(float playerPositionZ)
	{
		if(this.rigidbody.velocity.z > 0) {
			return (playerPositionZ - this.transform.position.z) / this.rigidbody.velocity.z;
		}
		return 0.1f;
	}
	
	void OnTriggerEnter(Collider other) {
		if(other.gameObject.layer == LayerMask.NameToLayer("FaultLayer"))
		{
			gameController.BallHitOutOfGameField();
		}else if(other.gameObject.layer == LayerMask.NameToLayer("StoneSoundLayer"))
		{
			PlayStoneSound();
		}else if(other.gameObject.layer == LayerMask.NameToLayer("WoodSoundLayer"))
		{
			PlayWoodSound();
		}else if(other.gameObject.layer == LayerMask.NameToLayer("MetalSoundLayer"))
		{
			PlayMetalSound();
		}else if(other.gameObject.layer == LayerMask.NameToLayer("SoftSoundLayer"))
		{
			PlaySoftSound();
		}
	}

	void PlayStoneSound()
	{
		// Integer Random.Range excludes its upper bound, so this yields 0 or 1 with equal chance.
		int randomNumber = UnityEngine.Random.Range (0,2);
		AUDIOS audio;
		if (randomNumber == 0) {
			audio = AUDIOS.BOTE1;
		} else {
			audio = AUDIOS.BOTE2;
		}
		
		SingletonPelota<AudioManager>.Instance.playAudio (audio,1f,10f,false,true,this.gameObject);
	}
	
	void PlayMetalSound()
	{
		int randomNumber = UnityEngine.Random.Range (0,2);
		AUDIOS audio;
		if (randomNumber == 0) {
			audio = AUDIOS.CHAPA1;
		} else {
			audio = AUDIOS.CHAPA2;
		}
		
		SingletonPelota<AudioManager>.Instance.playAudio (audio,1f,10f,false,true,this.gameObject);
	}
	
	void PlaySoftSound()
	{
		int randomNumber = UnityEngine.Random.Range (0,2);
		AUDIOS audio;
		if (randomNumber == 0) {
			audio = AUDIOS.COLCHONETA1;
		} else {
			audio = AUDIOS.COLCHONETA2;
		}
		
		SingletonPelota<AudioManager>.Instance.playAudio (audio,1f,10f,false,true,this.gameObject);
	}

	void PlayWoodSound()
	{
		SingletonPelota<AudioManager>.Instance.playAudio (AUDIOS.MADERA,1f,10f,false,true,this.gameObject);
	}
	/// <summary>
	/// Acts only while the ball is in play. SetNextBallBounceInGameStatus must move the marks
	/// before ModifyCollider reads them.
	/// </summary>
	void OnCollisionExit(Collision collision)
	{
        if (gameStatus.ballState != BALL_STATE.INVALID)
		{
			if(collision.gameObject.layer == LayerMask.NameToLayer("FrontisLayer") 
			|| collision.gameObject.layer == LayerMask.NameToLayer("LeftWallLayer"))
			{
                PlayBallHitWallSound();
				SetNextBallBounceInGameStatus();
                ModifyCollider();
                if (collision.gameObject.layer == LayerMask.NameToLayer("FrontisLayer"))
                {
                    setBallFlyingToPlayer();
                    ChangePlayerTurnInGameStatus();
                    shadowFrontis.renderer.enabled = false;
                }
			}else if(collision.gameObject.layer == LayerMask.NameToLayer("FloorLayer") && 
				gameStatus.ballState != BALL_STATE.INVALID)
			{
				gameStatus.setBallBouncePlusOne();
                Vector3 lastBounceMoreAccurately = RecalculateSecondBounceMoreAccurately(collision.relativeVelocity);
                mark2.transform.position = new Vector3(lastBounceMoreAccurately.x, mark.transform.position.y, lastBounceMoreAccurately.z);
                ModifyCollider();
            }else if (collision.gameObject.layer == LayerMask.NameToLayer("FloorLayer") &&
                gameStatus.ballState == BALL_STATE.INVALID)
            {
                SetSecondBounceInGameStatus();
            }
        }

	}

    private void PlayBallHitWallSound()
    {
        AUDIOS audio;
        // LOW and TWO_SIDES share one clip; unlisted hit types fall back to the NORMAL clip.
        switch (lastHitType)
        {
            case HIT_TYPE.LOW:
                audio = AUDIOS.FRONTIS3;
                break;
            case HIT_TYPE.TWO_SIDES:
                audio = AUDIOS.FRONTIS3;
                break;
            case HIT_TYPE.NORMAL:
                audio = AUDIOS.FRONTIS2;
                break;
            case HIT_TYPE.HIGH:
                audio = AUDIOS.FRONTIS1;
                break;
            default:
                audio = AUDIOS.FRONTIS2;
                break;
        }
        SingletonPelota<AudioManager>.Instance.playAudio(audio, 1f, 5f, false, true, this.gameObject);
    }

	private void SetHitColliderEnabled(bool enabled)
	{
		BoxCollider collider = HitZoneCollider.transform.GetComponentInChildren<BoxCollider> ();
		collider.enabled = enabled;
	}

	private void ChangePlayerTurnInGameStatus()
	{
        if (gameStatus.ballState != BALL_STATE.INVALID)
        {
            gameStatus.setPermuteTeamToHit();
        }
	}

	private void SetNextBallBounceInGameStatus()
	{
		Vector3 bouncePosition = CalculateNextBouncePosition();
        Vector3 secondBouncePosition = CalculateSecondBouncePosition(bouncePosition);

		// Both marks keep Mark's current height, and GameStatus receives this marked position.
		mark.transform.position = new Vector3(bouncePosition.x, mark.transform.position.y, bouncePosition.z);
        mark2.transform.position = new Vector3(secondBouncePosition.x, mark.transform.position.y, secondBouncePosition.z);
		gameStatus.setBallNextBounce (mark.transform.position);
	}

	/// <summary>
	/// Marks at (0,0) and (0,4) in x/z give a z scale of 4 and a centre at (0,2). The zone is
	/// turned toward the ball's horizontal velocity, and its y position is set to its own y scale.
	/// </summary>
	private void ModifyCollider()
	{
		Vector2 firstMarkPos = new Vector2 (mark.transform.position.x, mark.transform.position.z);
		Vector2 secondMarkPos = new Vector2 (mark2.transform.position.x, mark2.transform.position.z);

		//Distancia por el colisionador
		float distance = Vector2.Distance (firstMarkPos, secondMarkPos);

		//Posicion local (media entre los dos impactos) 
		Vector2 localPosition = firstMarkPos + (secondMarkPos - firstMarkPos) * 0.5f;
		
		float velX = this.rigidbody.velocity.x;
		float velZ = this.rigidbody.velocity.z;
		
		HitZoneCollider.transform.rotation = Quaternion.LookRotation (new Vector3(velX,0,velZ));

		HitZoneCollider.transform.localScale = new Vector3(HitZoneCollider.transform.localScale.x,HitZoneCollider.transform.localScale.y,distance);
		HitZoneCollider.transform.position = new Vector3 (localPosition.x,HitZoneCollider.transform.localScale.y,localPosition.y);
	}

    private void SetSecondBounceInGameStatus()
    {
        
        SetNextBallBounceInGameStatus();
    }
}
