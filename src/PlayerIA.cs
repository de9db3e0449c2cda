/*
 * Drives a computer-controlled player each frame. Update calls determineGameStatus, which reads
 * the team's play mode from the shared GameStatus and chooses between serving, kick-off placement,
 * attack and defense. Attack and defense don't move the player themselves. They set the
 * attackPositionReached and defensePositionReached flags and start the moveToPoint coroutine,
 * which walks the player toward the ball's bounce line and then back to a defense point by feeding
 * per-axis input values to PlayerController. Target points are clamped to field limits before use.
 * Subclasses supply hit force, hit type and the defense point through the virtual methods. Start
 * must run before Update because it looks up the GameController, GameStatus and the two bounce
 * markers.
 */
using UnityEngine;
using System.Collections;

public abstract partial class PlayerIA : MonoBehaviour {

    protected GameStatus currentGameStatus;
    public TEAM PlayerTeam;
    public GameObject Oponent;
    public GameObject partner;

    private const int DOUBLES_DEFENDER_STANDAR_DISTANCE = 2;
    private const int DOUBLES_FORWARD_STANDAR_DISTANCE = 5;
    

    private PLAYER_PLAY_MODE playerPlayMode;
    private GameObject ballBounceOne;
    private GameObject ballBounceTwo;
    /// <summary>
    /// The base point for kick-off defense placements, and the defense point returned when a
    /// subclass doesn't override GetDefenseAbsolutePoint.
    /// </summary>
    private Vector3 KICK_OFF_DEFENSE_POSITION = new Vector3(-2, 0, 26);
    /// <summary>
    /// Each of these two flags gates one loop of moveToPoint: the loop runs while its flag is
    /// false, so setting a flag true ends that phase on the coroutine's next resume.
    /// </summary>
    private bool attackPositionReached;
    private bool defensePositionReached;
    /// <summary>
    /// Guards KickOff so that only one serve coroutine starts per kick-off; Attack and Defense
    /// clear it.
    /// </summary>
    private bool kickOffInProgress;
    /// <summary>
    /// Set only inside moveToPoint; callers check it so they don't start a second movement
    /// coroutine.
    /// </summary>
    private bool playerMovingCoroutineIsActive;
    /// <summary>
    /// attackMove overwrites this with a direction vector, not a position.
    /// </summary>
    private Vector3 pointToReach;
    GameObject gameController;

    public void setPointToReach(Vector3 newPointToReach)
    {
        pointToReach = newPointToReach;
    }

    

    private bool attackMove()
    {        
        // The chosen point becomes a direction of -1, 0 or 1 per axis, stored in pointToReach and
        // replacing any value set through setPointToReach.
        pointToReach = this.getDirectiontoReachPoint(this.calculateBestPonderatedInterceptionPoint());
		this.transform.GetComponent<PlayerController>().SetHorizontalAndVerticalInputAxis(pointToReach.x, pointToReach.z);
        this.transform.GetComponent<PlayerController>().AnimatePlayer();
        this.transform.GetComponent<PlayerController>().MovePlayer();
        // Ends the attack phase when the position exactly equals the next bounce, or when
        // PlayerController reports the ball within radius.
        if (this.transform.position == currentGameStatus.getBallNextBounce() || this.transform.GetComponent<PlayerController>().ballInRadius)
        {
            attackPositionReached = true;
        }
        // Yielding a plain value, rather than a wait object, makes the moveToPoint coroutine
        // resume on the next frame.
        return true;
    }

    /// <summary>
    /// Takes the closest sampled point on the segment between the two bounce markers, then clamps
    /// it into the field.
    /// </summary>
    private Vector3 calculateBestPonderatedInterceptionPoint()
    {
        Vector3 point = this.calculateBestInterceptionPoint();
        point = this.checkIfPointOnFieldLimits(point);
        return point;
        
    }

    /// <summary>
    /// Samples the segment from Mark to Mark2 at fractions from 0.1 upward in 0.1 steps while the
    /// fraction stays below 0.9, keeping the sample nearest this player; the endpoints themselves
    /// are not sampled. Example: with the marks at z 10 and z 20 on the same x and the player at z
    /// 18, fraction 0.8 gives z 18 at distance 0 and wins. If every sample is 1000 or more away,
    /// the origin is returned.
    /// </summary>
    private Vector3 calculateBestInterceptionPoint()
    {
        float PlusDifferenceBetweenTwoPoints = 0.1f;
        float distance, shortestDistance = 1000;
        Vector3 shortestDistancePoint = new Vector3(0, 0, 0);
        for (; PlusDifferenceBetweenTwoPoints < 0.9f; PlusDifferenceBetweenTwoPoints += 0.1f)
        {
            float x = ballBounceOne.transform.position.x + (PlusDifferenceBetweenTwoPoints) * (ballBounceTwo.transform.position.x - ballBounceOne.transform.position.x);
            float z = ballBounceOne.transform.position.z + (PlusDifferenceBetweenTwoPoints) * (ballBounceTwo.transform.position.z - ballBounceOne.transform.position.z);

            distance = Vector3.Distance(this.transform.position, new Vector3(x, 0, z));

            if (distance < shortestDistance)
            {
                shortestDistance = distance;
                shortestDistancePoint = new Vector3(x, 0, z);
            }
        }
        return shortestDistancePoint;

    }

    private bool defenseMove()
    {
        // No movement happens while the player is hitting; the coroutine keeps yielding and
        // retries each frame.
        if(!this.transform.GetComponent<PlayerController>().isPlayerHitting())
        {
            Vector3 direction = this.getDirectiontoReachPoint(GetDefenseAbsolutePointPonderated());
            this.transform.GetComponent<PlayerController>().SetHorizontalAndVerticalInputAxis(direction.x, direction.z);
            this.transform.GetComponent<PlayerController>().AnimatePlayer();
            this.transform.GetComponent<PlayerController>().MovePlayer();

            // Unlike the attack phase, the defense phase ends anywhere within 1.5 units of the
            // clamped defense point.
            if (Vector3.Distance(GetDefenseAbsolutePointPonderated(), this.transform.position) < 1.5f)
            {
                defensePositionReached = true;
            }
        }
        return true;
    }

    /* IA methods */
    private IEnumerator moveToPoint()
    {
        // Runs the attack loop first and then the defense loop, one step per frame. Callers choose
        // the phases by which flags they leave false.
        playerMovingCoroutineIsActive = true;
        while (attackPositionReached == false)
        {
            yield return attackMove();
        }
        while (defensePositionReached == false)
        {
            yield return defenseMove();
        }
        playerMovingCoroutineIsActive = false;
    }

    /// <summary>
    /// Truncating each difference to int means any gap under one unit on an axis gives 0 for that
    /// axis. Example with the player at x 5.0: a target at x 5.7 gives (int)0.7 = 0, a target at x
    /// 8 gives -1 and a target at x 2 gives 1. A larger target coordinate yields -1 and a smaller
    /// one yields 1.
    /// </summary>
    private Vector3 getDirectiontoReachPoint(Vector3 pointToReach)
    {
        Vector3 direction = new Vector3(0, 0, 0);

        if ((int)(pointToReach.x - this.transform.position.x) == 0)
        {
            direction.z = 0;
        }
        else if (pointToReach.x > this.transform.position.x)
        {
            direction.x = -1;
        }
        else
        {
            direction.x = 1;
        }
        if ((int)(pointToReach.z - this.transform.position.z) == 0)
        {
            direction.z = 0;
        }
        else if (pointToReach.z > this.transform.position.z)
        {
            direction.z = -1;
        }
        else
        {
            direction.z = 1;
        }

        return direction;
    }

    
    private void determineGameStatus()
    {
        

        // A dead ball stops both movement phases; any other ball state dispatches on this team's
        // play mode.
        if (!currentGameStatus.ballState.Equals(BALL_STATE.DEAD))
        {
            if (PlayerTeam == TEAM.RED)
            {
                playerPlayMode = currentGameStatus.getRedPlayerMode();
                if (currentGameStatus.getRedPlayerMode().Equals(PLAYER_PLAY_MODE.ATTACK))
                {
                    if (gameController.GetComponent<GameController>().matchType == TOURNAMENT_TYPE.DOUBLES)
                    {
                        checkifIShouldAttack();
                    }
                    else
                    {
                        Attack();
                    }
                }
                else if (currentGameStatus.getRedPlayerMode().Equals(PLAYER_PLAY_MODE.DEFENSE))
                {
                    // When the other team is serving, the defender is placed at kick-off positions
                    // instead of walking to the defense point.
                    if (currentGameStatus.getBluePlayerMode().Equals(PLAYER_PLAY_MODE.KICK_OFF))
                    {
                        DefenseKickOFF();
                    }
                    else
                    {
                        Defense();
                    }
                }
                else if (currentGameStatus.getRedPlayerMode().Equals(PLAYER_PLAY_MODE.KICK_OFF))
                {
                    // In doubles, only players numbered 2 or lower serve; teammates with higher
                    // numbers take kick-off defense positions.
                    if (gameController.GetComponent<GameController>().matchType == TOURNAMENT_TYPE.DOUBLES)
                    {
                        if (this.gameObject.GetComponent<PlayerController>().playerNumber <= 2)
                        {
                            KickOff();
                        }
                        else
                        {
                            DefenseKickOFF();
                        }
                    }
                    else
                    {
                        KickOff();
                    }
                    
                   
                }

            }
            else
            {
                playerPlayMode = currentGameStatus.getBluePlayerMode();
                if (currentGameStatus.getBluePlayerMode().Equals(PLAYER_PLAY_MODE.ATTACK))
                {
                    if (gameController.GetComponent<GameController>().matchType == TOURNAMENT_TYPE.DOUBLES)
                    {
                        checkifIShouldAttack();
                    }
                    else
                    {
                        Attack();
                    }
                }
                else if (currentGameStatus.getBluePlayerMode().Equals(PLAYER_PLAY_MODE.DEFENSE))
                {
                    if (currentGameStatus.getRedPlayerMode().Equals(PLAYER_PLAY_MODE.KICK_OFF))
                    {
                        DefenseKickOFF();
                    }
                    else
                    {
                        Defense();
                    }
                }
                else if (currentGameStatus.getBluePlayerMode().Equals(PLAYER_PLAY_MODE.KICK_OFF))
                {
                    // Unlike the red branch, this number check runs without testing the match
                    // type.
                    if (this.gameObject.GetComponent<PlayerController>().playerNumber <= 2)
                    {
                        KickOff();
                    }
                    else
                    {
                        DefenseKickOFF();
                    }
                    
                }
                else
                {
                    // Any other blue mode falls back to serving.
                    KickOff();
                }

            }

        }
        else
        {
            stopAllActions();
        }
    }

    private void checkifIShouldAttack()
    {
        // A blue player numbered above 2 stays in defense while the GameController's bluePlayer is
        // hitting.
        if (PlayerTeam == TEAM.BLUE && this.GetComponent<PlayerController>().playerNumber > 2 && gameController.GetComponent<GameController>().bluePlayer.GetComponent<PlayerController>().isPlayerHitting())
        {
            Defense();
        }
        else
        {
            // Otherwise, only the teammate that GameController reports as closest to this player's
            // interception point attacks, and the other one defends.
            GameObject goBestPlayerToAttack = gameController.GetComponent<GameController>().getClosestPlayerTotheBallByTeam(PlayerTeam, calculateBestPonderatedInterceptionPoint());
            if ((this.gameObject == goBestPlayerToAttack))
            {
                Attack();
            }
            else
            {
                Defense();
            }
        }
            
    }


    private void stopAllActions()
    {
        // Setting both flags true makes a running moveToPoint leave both loops on its next resume.
        attackPositionReached = true;
        defensePositionReached = true;
    }

    
    /* IA methods */

    /* Unity Methods */
    public void Start()
    {
        // determineGameStatus and the movement code dereference these lookups, so Start must run
        // before the first Update.
        gameController = GameObject.Find("GameController").gameObject;
        currentGameStatus = gameController.transform.GetComponent<GameStatus>();
        playerMovingCoroutineIsActive = false;
        this.playerPlayMode = PLAYER_PLAY_MODE.DEFENSE;
        this.kickOffInProgress = false;
        this.ballBounceOne = GameObject.Find("Mark").gameObject;
        this.ballBounceTwo = GameObject.Find("Mark2").gameObject;
        // setPartner reads gameController, so it is called only after that lookup.
        this.setPartner();
        
    }

    public void setPartner()
    { 
        if (gameController.GetComponent<GameController>().matchType == TOURNAMENT_TYPE.DOUBLES)
        {
            // Skips this player itself; if several active players on the team match, the last one
            // in the list becomes the partner.
            foreach (GameObject player in gameController.GetComponent<GameController>().getActivePlayers())
            {
                if (player.GetComponent<PlayerController>().currentPlayerTeam.Equals(PlayerTeam) && player != this.gameObject)
                {
                    partner = player;
                }
            }
        }
        else
        {
            // partnerIsMakingAHit treats this null partner as not hitting.
            partner = null;
        }
            
        
    }

    private void KickOff()
    {
        // Kick-off mode calls this every frame, so the flag keeps more serve coroutines from
        // starting.
        if (kickOffInProgress == false)
        {
            kickOffInProgress = true;
            StartCoroutine(kickOffExecute(1.1f));
        }        
    }

    private IEnumerator kickOffExecute(float delay)
    {
        // Waits 1.1 seconds, then serves with NORMAL accuracy and a random integer from 20 to 199,
        // since integer Random.Range excludes its upper bound.
        yield return new WaitForSeconds(delay);
        this.transform.GetComponent<SimpleHitController>().MakeFirstServiceWithAccuracy(ACCURACY.NORMAL, Random.Range(20, 200));
        this.transform.GetComponent<PlayerController>().isMakingFirstService = false;
        
    }

    private void DefenseKickOFF()
    {
        // Players are placed directly rather than walked. With KICK_OFF_DEFENSE_POSITION at (-2,
        // 0, 26), a red defender goes to (-7, 0, 26), a blue defender to (-2, 0, 31), and other
        // red and blue players to (-6, 0, 21) and (-2, 0, 21).
        if (this.GetComponent<PlayerData>().position == PLAYER_POSITION.DEFENDER)
        {
            if (PlayerTeam == TEAM.RED)
            {
                this.transform.position = new Vector3(-7, KICK_OFF_DEFENSE_POSITION.y, KICK_OFF_DEFENSE_POSITION.z);
            }
            else
            {
                this.transform.position = new Vector3(KICK_OFF_DEFENSE_POSITION.x, KICK_OFF_DEFENSE_POSITION.y, KICK_OFF_DEFENSE_POSITION.z+5);
            }
        }
        else
        {
            if (PlayerTeam == TEAM.RED)
            {
                this.transform.position = new Vector3(-6, KICK_OFF_DEFENSE_POSITION.y, KICK_OFF_DEFENSE_POSITION.z-5);
            }
            else
            {
                this.transform.position = new Vector3(KICK_OFF_DEFENSE_POSITION.x, KICK_OFF_DEFENSE_POSITION.y, KICK_OFF_DEFENSE_POSITION.z-5);
            }
        }
        
    }

    private void Defense()
    {
        
        kickOffInProgress = false;
        // Marking the attack phase done leaves moveToPoint with only the defense loop.
        attackPositionReached = true;
        if (!this.transform.GetComponent<PlayerController>().isPlayerHitting() && playerMovingCoroutineIsActive == false)
        {
            // The coroutine runs synchronously up to its first yield, before the flag below is
            // cleared. If the flag was still true, the coroutine ends at once, and a later frame's
            // call starts it again with the flag false.
            StartCoroutine(moveToPoint());
            defensePositionReached = false;
        }
    }

    /// <summary>
    /// Sends the same random force and hit type to both PlayerController and SimpleHitController;
    /// the second force value is always 0, and the ball height comes from PlayerController.
    /// </summary>
    private void HitBall()
    {
        HIT_TYPE hitType = this.CalculateHitType();
        int hitXForce = this.CalculateHitXForce();
        this.transform.GetComponent<PlayerController>().HitInputReceived(hitXForce, 0, hitType);
        this.transform.GetComponent<SimpleHitController>().PrepareHitWithXVelocity(hitXForce, 0, this.transform.GetComponent<PlayerController>().ballCurrentPosY);
        this.transform.GetComponent<SimpleHitController>().InitHitWithType(hitType);
    }

    private void RunToTheBallAndHit()
    {  
        // Marks the defense phase done before the coroutine starts, so only the attack loop runs.
        defensePositionReached = true;
        
        if (playerMovingCoroutineIsActive == false)
        {
            StartCoroutine(moveToPoint());
        }

        // In doubles, the hit waits while the partner is mid-hit.
        if (!partnerIsMakingAHit() && this.transform.GetComponent<PlayerController>().PlayerCanStartAHit() && !this.transform.GetComponent<PlayerController>().playerIsMakingAHit)
        {
            HitBall();
        }
        // Cleared after StartCoroutine, so a coroutine started in this call may end at once; the
        // attack loop then starts on a later frame's call.
        attackPositionReached = false;
    }

    private bool partnerIsMakingAHit()
    {
        if(partner == null)
        {
            return false;
        }
        else
        {
            return partner.GetComponent<PlayerController>().playerIsMakingAHit;
        }
    }

    private void Attack()
    {
        // Re-rolls the defense point on every frame spent in attack mode (Easy and Medium
        // randomize it), before checking whether the ball is coming.
        CalculateDefenseAbsolutePoint();
        kickOffInProgress = false;
        // The player chases only when the ball is flying toward a player and this team is the one
        // to hit.
        if (currentGameStatus.ballState == BALL_STATE.FLIGHT_TO_PLAYER)
        {
            if (currentGameStatus.teamToHit == PlayerTeam)
            {
                RunToTheBallAndHit();
            }
        }
    }

    void Update()
    {
        
        determineGameStatus();

        // In doubles, if both teammates are hitting in the same frame, the partner's hit animation
        // is stopped. partner is dereferenced only in doubles, where setPartner assigns it.
        if(this.GetComponent<PlayerController>().isPlayerHitting() && gameController.GetComponent<GameController>().matchType == TOURNAMENT_TYPE.DOUBLES && partner.GetComponent<PlayerController>().isPlayerHitting())
        {
            partner.GetComponent<PlayerController>().StopHitAnimation();
        }

    }

    /* Unity Methods */



    public virtual int CalculateHitXForce()
    {
        // Integer Random.Range excludes its upper bound, so the force is -6 to 5.
        return Random.Range(-6,6);
    }

    public virtual Vector3 GetDefenseAbsolutePoint()
    {
        return KICK_OFF_DEFENSE_POSITION;
    }

    /// <summary>
    /// Empty in the base class; Attack calls it so subclasses can re-roll their defense point.
    /// </summary>
    public virtual void CalculateDefenseAbsolutePoint()
    {
        
    }

    private Vector3 GetDefenseAbsolutePointPonderated()
    {
        // Takes the subclass's defense point, shifts it with SetDoublesPositions in doubles, then
        // clamps it.
        Vector3 point = this.GetDefenseAbsolutePoint();
        if (gameController.GetComponent<GameController>().matchType == TOURNAMENT_TYPE.DOUBLES)
        {
            SetDoublesPositions(ref point);           
        }
        point = this.checkIfPointOnFieldLimits(point);
        return point;
    }

    /// <summary>
    /// Clamps x to at most -0.01 and z to the range 4 to 38, leaving y alone. Example: (2, 0, 40)
    /// becomes (-0.01, 0, 38), and (-3, 0, 1) becomes (-3, 0, 4).
    /// </summary>
    private Vector3 checkIfPointOnFieldLimits(Vector3 point)
    {
        point = CheckWallLimmit(point);
        point = CheckBackWallLimmit(point);
        point = CheckFrontisLimmit(point);
        return point;
    }

    private Vector3 CheckFrontisLimmit(Vector3 point)
    {
        if (point.z < 4)
        {
            point = new Vector3(point.x, point.y, 4);
        }
        return point;
    }

    private Vector3 CheckWallLimmit(Vector3 point)
    {
        if (point.x > -0.01f)
        {
            point = new Vector3(-0.01f,point.y,point.z);
        }
        return point;
    }

    private Vector3 CheckBackWallLimmit(Vector3 point)
    {
        if (point.z > 38)
        {
            point = new Vector3(point.x,point.y,38);
        }
        return point;
    }

    public virtual HIT_TYPE CalculateHitType()
    {
        // Values 1 to 3 map to HIGH, NORMAL and LOW with equal odds; the default branch is never
        // taken, because Range(1, 4) yields only 1 to 3.
        int hitType = Random.Range(1, 4);
        HIT_TYPE hitTypeToReturn = HIT_TYPE.NORMAL;
        switch (hitType)
        {
            case 1:
                hitTypeToReturn = HIT_TYPE.HIGH;
                break;
            case 2:
                hitTypeToReturn = HIT_TYPE.NORMAL;
                break;
            case 3:
                hitTypeToReturn = HIT_TYPE.LOW;
                break;
            default:
                break;
        }
        return hitTypeToReturn;
    }

    

}
