/*
 * Rates how accurately the player's next hit will land as LOW, NORMAL or HIGH, using the
 * PlayerData, PlayerController, SimpleHitController and PlayerPositionTracker components on the
 * same GameObject. getActualAccuracy takes 30% of the skill value and 70% of a 0–10 position score
 * built from distance and movement. It then subtracts weighted penalties for hand, zone and a
 * predicted bad hit, and finally an externally set accumulated penalty. Each call recomputes
 * everything and stores the intermediate figures in fields, which DrawDebugValues reads to show
 * the last hit.
 */
using UnityEngine;

public class PlayerAccuracyCalculator : MonoBehaviour {

    private const float ACCURACY_MINIMUM = 3.5f;
    private const float ACCURACY_MAXIMUM = 6.5f;
    private const float SKILL_PERCENTILE = 0.3f;
    private const float POSITION_PERCENTILE = 0.7f;
    private const float HAND_PENALTY = 0.05f;
    private const float ZONE_PENALTY = 0.05f;
    private const float FAILURE_PENALTY = 0.1f;
    private const float PLAYER_HITTING_TIME = 0.25f;
    private const float BACKWARD_MOVEMENT_PENALTY = 1f;
    private const float LATERAL_MOVEMENT_PENALTY = 2f;
    private const int PLAYER_IS_NOT_MOVING_AND_HOLDING_FIRE_BONUS_VALUE = 4;
    private const int PLAYER_IS_NOT_MOVING_VALUE = 6;
    private const int NORMALIZE_PERCENT_VALUE = 10;

	private float penaltyValue;
	private float positionValue;
	private float skillValue;
	private float hitAccuracyValue;

	/// <summary>
	/// Last band returned by getActualAccuracy, read only by the debug panel.
	/// </summary>
	private ACCURACY hitAccuracy;
	/// <summary>
	/// Extra amount subtracted from the score on every call; it can only be written through
	/// IAAacumulationPenalty and keeps its value until set again.
	/// </summary>
	private float IA_AacumulationPenalty;

	public float IAAacumulationPenalty {
		set {
			this.IA_AacumulationPenalty = value;
		}
	}

	void Start (){
	}
	
	/// <summary>
	/// Bands the score: below 3.5 is LOW, from 3.5 up to below 6.5 is NORMAL, and 6.5 or more is
	/// HIGH. Example: skill 5 gives 1.5. Distance 8 while standing still without holding gives a
	/// position of 6.44, which times 0.7 is 4.51. A hand mismatch then subtracts 0.5, so the score
	/// of 5.51 is NORMAL.
	/// </summary>
	public ACCURACY getActualAccuracy() {
		float accuracyPercentile = this.GetAccuracyPercentile();
		accuracyPercentile = accuracyPercentile - IA_AacumulationPenalty;

		if (accuracyPercentile < ACCURACY_MINIMUM) {
			this.hitAccuracy = ACCURACY.LOW;
			return this.hitAccuracy;
		}
		if (accuracyPercentile < ACCURACY_MAXIMUM) {
			this.hitAccuracy = ACCURACY.NORMAL;
			return this.hitAccuracy;
		}
		this.hitAccuracy = ACCURACY.HIGH;
		return this.hitAccuracy;
	}
	
	private float GetAccuracyPercentile() {
		this.hitAccuracyValue = this.CalculateAccuracyValue();
		return this.hitAccuracyValue;
	}

    /// <summary>
    /// The 0.3 and 0.7 weights sum to 1, so skill 10 and position 10 give 10 before penalties; the
    /// parts are kept in fields for the debug panel.
    /// </summary>
    private float CalculateAccuracyValue(){
		float accuracyValue = 0f;
		this.skillValue = SKILL_PERCENTILE * gameObject.GetComponent<PlayerData>().skill;
		this.positionValue = POSITION_PERCENTILE * this.GetPositionValue();
		this.penaltyValue = this.CalculateTotalPenaltyValue();

		accuracyValue = this.skillValue + this.positionValue - this.penaltyValue;
		return accuracyValue;
	}
	
	/// <summary>
	/// Each check returns 0 or 10, so a hand mismatch costs 0.5, a bad zone 0.5 and a predicted bad
	/// hit 1, at most 2 in all.
	/// </summary>
	private float CalculateTotalPenaltyValue(){
		float totalPenalty = 0f;

		totalPenalty += HAND_PENALTY * this.GetHandPenalty();
		totalPenalty += ZONE_PENALTY * this.GetZonePenalty();
        totalPenalty += FAILURE_PENALTY * this.GetIncorrectHitFailure();
		return totalPenalty;
	}
	
	private float GetHandPenalty(){
		HAND hitterHand = gameObject.GetComponent<PlayerController>().GetHitterHand();
		HAND playerHand = gameObject.GetComponent<PlayerData>().hand;
		
		if (hitterHand == playerHand){
			return 0f;
		}
		return NORMALIZE_PERCENT_VALUE;
	}
	
	private float GetZonePenalty(){
		bool isInGoodZone = gameObject.GetComponent<PlayerController>().isPlayerInGoodPosition();
		if (isInGoodZone){
			return 0f;
		}
		return NORMALIZE_PERCENT_VALUE;
	}

    private float GetIncorrectHitFailure()
    {
        bool playerWillHitCorrectly = gameObject.GetComponent<SimpleHitController>().PlayerWillHitCorrectly();
        if (playerWillHitCorrectly)
        {
            return 0;
        }
        return NORMALIZE_PERCENT_VALUE;
    }
	
	/// <summary>
	/// Rescales the two 1–10 sub-scores to 0–1 with (x - 1) / 9, weights distance 40% and movement
	/// 60%, then multiplies by 10. Both at 10 give 10 and both at 1 give 0; inputs outside 1–10 are
	/// not clamped and push the result past that range.
	/// </summary>
	private float GetPositionValue(){
		float distancePercentile =((this.getDistancePercentile() - 1)/9)*0.4f;
		float movementPercentile =((this.getMovementPercentile() - 1)/9)*0.6f;
		return NORMALIZE_PERCENT_VALUE * (distancePercentile+movementPercentile);
	}
	
	private float getDistancePercentile (){
		// Loses one point per 4 units from the front: 0 gives 10, 8 gives 8, and beyond 36 the
		// score falls below 1.
		return NORMALIZE_PERCENT_VALUE - gameObject.GetComponent<PlayerPositionTracker>().getPlayerDistanceToFrontis()/4;
	}
	
	private float getMovementPercentile (){
		bool isMoving = gameObject.GetComponent<PlayerPositionTracker>().getIsPlayerMoving();
		if (isMoving){
			return GetMovementPercentileWhenPlayerIsMoving();
		}
		return GetMovementPercentileWhenPlayerIsNotMoving();
	}

    private float GetMovementPercentileWhenPlayerIsMoving()
    {
        return MovementPercentileWhenPlayerIsMoving();
    }

    private float GetMovementPercentileWhenPlayerIsNotMoving()
    {
		// Standing still scores 6, or 10 when SimpleHitController's hitting time exceeds 0.25.
		return PLAYER_IS_NOT_MOVING_VALUE + PlayerMovementBonnus();
    }

    private float MovementPercentileWhenPlayerIsMoving()
	{
		float movementPercentile = 0f;
		float playerLastMetersWalked = gameObject.GetComponent<PlayerPositionTracker>().getPlayerLastMetersWalked();
		
		// Under 1 meter walked scores 10 and over 20 scores 1. Between those it falls by 1 per 2.2
		// meters, so 11 meters gives 5, and exactly 20 gives about 0.91, just under the clamp
		// value.
		if (playerLastMetersWalked > 20 ){
			movementPercentile = 1;
		} else if ( playerLastMetersWalked < 1){
			movementPercentile = NORMALIZE_PERCENT_VALUE;
		} else {
			movementPercentile=  NORMALIZE_PERCENT_VALUE - playerLastMetersWalked/2.2f;
		}
        // After the distance score, a last move left or right costs 2 and a backward one costs 1,
        // so the result can drop below 1 and even below 0.
        movementPercentile -= MovementPercentilePenalties();
		return movementPercentile;
	}

    private float PlayerMovementBonnus()
    {
        if (gameObject.GetComponent<SimpleHitController>().getHittingTime() > PLAYER_HITTING_TIME)
        {
            return PLAYER_IS_NOT_MOVING_AND_HOLDING_FIRE_BONUS_VALUE;
        }
        return 0;
    }

    private float MovementPercentilePenalties()
    {
        PLAYER_MOVEMENT_DIRECTION playerDirection = gameObject.GetComponent<PlayerPositionTracker>().getPlayerLastDirection();
        if ((playerDirection == PLAYER_MOVEMENT_DIRECTION.LEFT ) || (playerDirection == PLAYER_MOVEMENT_DIRECTION.RIGHT))
        {
            return LATERAL_MOVEMENT_PENALTY;
        } else if (playerDirection == PLAYER_MOVEMENT_DIRECTION.BACKWARD)
        {
            return BACKWARD_MOVEMENT_PENALTY;
        }
        return 0;
    }
	
	/*Debug Panel */
	void OnGUI () {
        if (Debug.isDebugBuild)
        {
		}
	}

	/// <summary>
	/// Shows the values stored by the last getActualAccuracy call, in blue in the upper block for
	/// player 2 and in red below it for player 1; any other player number draws nothing.
	/// </summary>
	private void DrawDebugValues()
	{
		if (gameObject.GetComponent<PlayerController>().playerNumber == 2) {
			GUI.color = Color.blue;
			GUI.Label(new Rect(600, 260, 500, 30 ), "PLAYER N: " + gameObject.GetComponent<PlayerController>().playerNumber );
			GUI.Label(new Rect(600, 280, 500, 30 ), "LAST HIT skill = " + skillValue);
			GUI.Label(new Rect(600, 300, 500, 30 ), "LAST HIT position = " + positionValue);
			GUI.Label(new Rect(600, 320, 500, 30 ), "LAST HIT penalty = " + penaltyValue);
			GUI.Label(new Rect(600, 340, 500, 30 ), "LAST HIT ACCURACY = " + hitAccuracyValue);			
			GUI.Label(new Rect(600, 360, 500, 30 ), "LAST HIT ACCURACY = " + hitAccuracy);
		}

		if (gameObject.GetComponent<PlayerController>().playerNumber == 1) {
			GUI.color = Color.red;
			GUI.Label(new Rect(600, 380, 500, 30 ), "PLAYER N: " + gameObject.GetComponent<PlayerController>().playerNumber );
			GUI.Label(new Rect(600, 400, 500, 30 ), "LAST HIT skill = " + skillValue);
			GUI.Label(new Rect(600, 420, 500, 30 ), "LAST HIT position = " + positionValue);
			GUI.Label(new Rect(600, 440, 500, 30 ), "LAST HIT penalty = " + penaltyValue);
			GUI.Label(new Rect(600, 460, 500, 30 ), "LAST HIT ACCURACY = " + hitAccuracyValue);			
			GUI.Label(new Rect(600, 480, 500, 30 ), "LAST HIT ACCURACY = " + hitAccuracy);
		}
	}
}
