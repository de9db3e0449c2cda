/*
 * Adjusts the Stamina value of the PlayerData on the same GameObject. Hits and running subtract
 * points, and resting adds them. A subtraction is applied only when the result stays above
 * STAMINA_MIN, while recovery is clamped at STAMINA_MAX. Rest recovery is granted after more than
 * MOVING_MARGIN consecutive "not moving" reports.
 */
using UnityEngine;

public class PlayerStaminaHelper : MonoBehaviour {

	private const int MOVING_MARGIN = 4;

	private const int STAMINA_MAX = 130;
	private const int STAMINA_MIN = 70;
	
	private const int POINTS_TO_SUBSTRACT_MIN = 1;
	private const int POINTS_TO_SUBSTRACT_HIT_NORMAL_TYPE = 2;
	private const int POINTS_TO_SUBSTRACT_HIT_SPECIAL_TYPE = 4;
	
	private const int POINTS_TO_ADD_PER_REST = 5;
	public const int POINTS_TO_ADD_PER_POINT = 25;
	
	private int movingCounter;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void PlayerMakeAHit(HIT_TYPE hitType){

		int pointsTosubstract;
		determinePointsToSubstract(hitType, out pointsTosubstract);

		// The subtraction is all-or-nothing. At 73, a special hit costing 4 would give 69, so it
		// is skipped and stamina can rest at 71 to 73 instead of reaching 70.
		if((GetComponent<PlayerData>().Stamina - pointsTosubstract) > STAMINA_MIN){
			GetComponent<PlayerData>().Stamina -= pointsTosubstract;
		}
	}

	private static void determinePointsToSubstract(HIT_TYPE hitType, out int pointsTosubstract) {
		if(hitType == HIT_TYPE.NORMAL){
			pointsTosubstract = POINTS_TO_SUBSTRACT_HIT_NORMAL_TYPE;
		}else{
			pointsTosubstract = POINTS_TO_SUBSTRACT_HIT_SPECIAL_TYPE;
		}
	}

	public void PlayerDidRunMeters(){
		if((GetComponent<PlayerData>().Stamina - POINTS_TO_SUBSTRACT_MIN) > STAMINA_MIN){
			GetComponent<PlayerData>().Stamina -= POINTS_TO_SUBSTRACT_MIN;
		}
	}
	
	public void staminaRecovery(int pointsToRecover){
		
		// For example, 128 + 5 = 133 is not below 130, so stamina is set to exactly 130.
		if((GetComponent<PlayerData>().Stamina + pointsToRecover) < STAMINA_MAX){
			GetComponent<PlayerData>().Stamina += pointsToRecover;
			
		}else{
			GetComponent<PlayerData>().Stamina = STAMINA_MAX;
		}
	}
	
	public void recoveryForNotMoving(bool isPlayerMoving){
		
		if (isPlayerMoving) {
			this.movingCounter = 0;
		} else {
			// The fifth consecutive still report pushes the counter past 4, granting 5 points and
			// starting the count again. With PlayerPositionTracker reporting every 0.25 s, that is
			// about 1.25 s of standing still.
			this.movingCounter ++;
		}
		
		if(this.movingCounter > MOVING_MARGIN){
			this.movingCounter = 0;
			staminaRecovery(POINTS_TO_ADD_PER_REST);
		}
	}
}
