/*
 * Measures how far and in which direction a player moves. Update runs every frame and adds the
 * absolute x and z change since the last frame to three distance counters. It updates the last
 * direction and charges PlayerStaminaHelper one penalty for each 100 units travelled. A
 * self-restarting coroutine samples the position every WAITING_MARGIN seconds to decide whether
 * the player is moving. It clears the current-run counter when the player stands still and reports
 * the state to PlayerStaminaHelper for rest recovery. PlayerStaminaHelper must be on the same
 * GameObject.
 */
using UnityEngine;
using System.Collections;

public class PlayerPositionTracker : MonoBehaviour {

	/// <summary>
	/// isPlayerMoving only changes at this period, not every frame.
	/// </summary>
	private const float WAITING_MARGIN = 0.25f;
	private Vector3 lastStaticPosition;
	private Vector3 lastPosition;
	private bool isPlayerMoving;
	/// <summary>
	/// totalMetersWalked runs from Start, totalMetersWalkedInTheLastPoint is cleared from outside
	/// per point, and lastMovementMetersWalked is cleared whenever a tick sees no movement.
	/// </summary>
	float totalMetersWalked;
	float totalMetersWalkedInTheLastPoint;
	float lastMovementMetersWalked;
	PLAYER_MOVEMENT_DIRECTION lastPlayerDirection;
	/// <summary>
	/// Number of 100-unit blocks of distance already charged to stamina.
	/// </summary>
	int staminaPenalty;

	// Use this for initialization
	void Start () {
		
		// lastStaticPosition still holds its default origin when the first tick compares against
		// it, so that first tick reports moving unless the player sits at the origin.
		StartCoroutine(TrackPosition());
		this.totalMetersWalked = 0;
		this.lastMovementMetersWalked = 0;
		this.totalMetersWalkedInTheLastPoint = 0;
		this.staminaPenalty = 0;
		this.lastPosition = this.transform.position;
	}
	
	// Update is called once per frame
	void Update () {

		countMetersWalked();
		UpdateLastDirection();
		// The position is stored last because the distance and direction steps must compare
		// against the previous frame's position.
		UpdateLastPosition();
		CheckStaminaPenalty();
	}

	//INICIO A CERO, metros cada 100 - si multiplico metros por 100 y redondeo
	private void CheckStaminaPenalty(){
		// For example, with 250.7 units walked, 250.7/100 truncates to 2, which is greater than a
		// penalty of 1. The penalty becomes 2 and one point is charged. Crossing several blocks in
		// one frame still triggers only one call.
		if((int)(this.totalMetersWalked/100) > staminaPenalty){
			this.staminaPenalty = (int) this.totalMetersWalked/100;
			this.GetComponent<PlayerStaminaHelper>().PlayerDidRunMeters();
		}
	}

	private void countMetersWalked() {

		AddDistanceInX();
		AddDistanceInY();
	}

	private void AddDistanceInX() {
		// Only the absolute value is added, so moving left or right counts equally.
		float horizontalDistance = this.lastPosition.x - this.transform.position.x;

		if (horizontalDistance != 0) {
			this.totalMetersWalked += Mathf.Abs(horizontalDistance);
			this.totalMetersWalkedInTheLastPoint += Mathf.Abs(horizontalDistance);
			this.lastMovementMetersWalked += Mathf.Abs(horizontalDistance);
		}
	}

	private void AddDistanceInY() {
		// This measures the z axis, so vertical (y) motion such as jumping is never counted as
		// distance.
		float horizontalDistance = this.lastPosition.z - this.transform.position.z;

		if (horizontalDistance != 0) {
			this.totalMetersWalked += Mathf.Abs(horizontalDistance);
			this.lastMovementMetersWalked += Mathf.Abs(horizontalDistance);
			this.totalMetersWalkedInTheLastPoint += Mathf.Abs(horizontalDistance);
		}
	}

	private IEnumerator TrackPosition(){
		yield return new WaitForSeconds(WAITING_MARGIN);
		UpdatePlayerIsMoving();
		CheckIfLastMocvementMustBeReset();
		UpdateLastStaticPosition();
		this.GetComponent<PlayerStaminaHelper>().recoveryForNotMoving(this.isPlayerMoving);
		// Starting a new coroutine after each wait makes this repeat for the object's lifetime.
		StartCoroutine(TrackPosition());
	}

	private void UpdatePlayerIsMoving(){
		// Unity's Vector3 equality allows a tiny tolerance, so drift below it counts as standing
		// still.
		if(this.lastStaticPosition == this.transform.position){
			this.isPlayerMoving = false;
		}else{
			this.isPlayerMoving = true;
		}
	}
	
	private void CheckIfLastMocvementMustBeReset() {
		if (!this.isPlayerMoving) {
			this.lastMovementMetersWalked = 0;
		}
	}
	
	private void UpdateLastStaticPosition(){
		lastStaticPosition = this.transform.position;
	}
	
	private void UpdateLastPosition(){
		lastPosition = this.transform.position;
	}
	
	private void UpdateLastDirection(){
		
		// The direction only updates while the last tick saw movement, so it can lag starts and
		// stops by up to a quarter second.
		if(isPlayerMoving){
			CheckLateralMovement();
		}
	}
	
	private void CheckLateralMovement(){
		
		// Sideways movement takes priority, and z is checked only when x is exactly unchanged.
		// With no change at all, the previous direction is kept.
		if(lastPosition.x < this.transform.position.x){
			lastPlayerDirection = PLAYER_MOVEMENT_DIRECTION.RIGHT;
		}else if(lastPosition.x > this.transform.position.x){
			lastPlayerDirection = PLAYER_MOVEMENT_DIRECTION.LEFT;
		}else if(lastPosition.x == this.transform.position.x){
			CheckVerticalMovement();
		}
	}
	
	private void CheckVerticalMovement(){
		// A decreasing z counts as FORWARD.
		if(lastPosition.z > this.transform.position.z){
			lastPlayerDirection = PLAYER_MOVEMENT_DIRECTION.FORWARD;
		}else if(lastPosition.z < this.transform.position.z){
			lastPlayerDirection = PLAYER_MOVEMENT_DIRECTION.BACKWARD;
		}
	}

	public float getPlayerDistanceToFrontis() {
		// The distance is measured from z = 0 along z only, ignoring x.
		return Mathf.Abs(this.transform.position.z);
	}

	public bool getIsPlayerMoving() {
		return this.isPlayerMoving;
	}
	
	public PLAYER_MOVEMENT_DIRECTION getPlayerLastDirection() {
		return this.lastPlayerDirection;
	}
	
	public float getPlayerLastMetersWalked() {
		return Mathf.Abs(this.lastMovementMetersWalked);
	}

	public void resetTotalMetersWalkedInTheLastPoint() {
		this.totalMetersWalkedInTheLastPoint = 0;
	}

	public float getTotalMetersWalkedInTheLastPoint() {
		return Mathf.Abs(this.totalMetersWalkedInTheLastPoint);
	}
}
