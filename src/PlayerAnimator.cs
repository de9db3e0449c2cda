/*
 * Drives a player's Animator through bool and float parameters for movement, serve, hit, result
 * and warm-up animations. It also caches the current states of the hit layer (index 1) and the
 * behaviours layer (index 2). HitAnimationFinished, shouldRestartBehaviours and the warm-up check
 * in Update read that cache rather than the Animator, so RefreshAnimatorStatesAndSpeed must be
 * called to keep them current. Some methods skip their work when no Animator was found, while
 * others assume Start has already set one.
 */
using System;
using UnityEngine;

public class PlayerAnimator : MonoBehaviour {

    private const int PLAYER_FAIL_STATES = 2;
    private const int PLAYER_SCORE_STATES = 2;
    private const int PLAYER_WARM_UP_STATES = 3;

	/// <summary>
	/// Set in Start from the Animator on the same GameObject; methods without a null check need it
	/// present.
	/// </summary>
	private Animator animator;
	public AnimatorStateInfo HitLayerCurrentState;
	public AnimatorStateInfo SaqueLayerCurrentState;
	public AnimatorStateInfo BehavioursLayerCurrentState;

    /// <summary>
    /// Reapplied on every refresh, so a speed given to setAnimatorSpeed only lasts until the next
    /// RefreshAnimatorStatesAndSpeed call.
    /// </summary>
    private float animSpeed = 0.8f;
    /// <summary>
    /// Warm-up variant 0, 1 or 2 last rolled in Update; it stays 0 until the first roll.
    /// </summary>
    private int warmState;
    
    /// <summary>
    /// Hashes of full "Layer.State" names, compared against the nameHash of the cached layer
    /// states.
    /// </summary>
    static int state_Hit = Animator.StringToHash("HitLayer.Hit");
    static int state_Hit_Low = Animator.StringToHash("HitLayer.Low");
    static int state_Hit_Two_sides = Animator.StringToHash("HitLayer.Two_Sides");
    static int state_Behaviour_Failed = Animator.StringToHash("BehavioursLayer.PlayerFailed");
    static int state_Behaviour_Scored = Animator.StringToHash("BehavioursLayer.PlayerScored");
    static int state_Behaviour_Warming = Animator.StringToHash("BehavioursLayer.WarmUp");

	// Use this for initialization
	void Start () {
		InitAnimatorController ();
	}
    
	// Update is called once per frame
	void Update () {
        // While the player is warming and the cached behaviours state is not yet WarmUp, a new
        // variant is rolled and written every frame. Random.Range with int bounds excludes the
        // upper bound, giving 0 to 2.
        if ((BehavioursLayerCurrentState.nameHash != state_Behaviour_Warming) && (gameObject.GetComponent<PlayerController>().isWarming))
        {
            warmState = UnityEngine.Random.Range(0,PLAYER_WARM_UP_STATES);
            animator.SetFloat("warmingState", warmState);
        }
    }
	
	private void InitAnimatorController() {
		animator = GetComponent<Animator> ();
		// Gives the hit layer and the behaviours layer full weight.
		animator.SetLayerWeight(1, 1);
		animator.SetLayerWeight(2, 1);
	}
	
	public void AnimateForward (){
		animator.SetBool("MoveForward", true);
		animator.SetBool("MoveBackward", false);
		animator.SetBool("StayIdle", false);
	}
	
	public void AnimateIdle (){
		if (animator!=null)
        {
		    animator.SetBool("MoveForward", false);
		    animator.SetBool("MoveBackward", false);
		    animator.SetBool("StayIdle", true);
        }
	}
	
	public void AnimateBackwards (){
		animator.SetBool("MoveForward", false);
		animator.SetBool("MoveBackward", true);
		animator.SetBool("StayIdle", false);
	}
	
	public void AnimateFirstServiceLeft (){
		animator.SetBool("FirstServiceLeft", true);
		animator.SetBool("FirstServiceRight", false);
		animator.SetBool("MoveForward", false);
		animator.SetBool("MoveBackward", false);
		animator.SetBool("StayIdle", false);
	}
	
	public void AnimateFirstServiceRight (){
		animator.SetBool("FirstServiceLeft", false);
		animator.SetBool("FirstServiceRight", true);
		animator.SetBool("MoveForward", false);
		animator.SetBool("MoveBackward", false);
		animator.SetBool("StayIdle", false);
	}
	
	public void StopFirstService (){
		animator.SetBool("FirstServiceLeft", false);
		animator.SetBool("FirstServiceRight", false);
	}
	
	public void AnimatePlayerFailed () {
        // Picks variant 0 or 1 before raising PlayerFailed; the flag stays set until
        // RestartBehaviourAnimationStates clears it.
        int failureState = UnityEngine.Random.Range(0,PLAYER_FAIL_STATES);

        animator.SetFloat("Player_failed_state", failureState);
		animator.SetBool("PlayerFailed", true);
	}
	
	public void AnimatePlayerScored () {
        int scoreState = UnityEngine.Random.Range(0,PLAYER_SCORE_STATES);

        animator.SetFloat("Player_scored_state", scoreState);
		animator.SetBool("PlayerScored", true);
	}

	public void AnimatePlayerWarmUp(){
		if (animator != null)
        {
			// Reuses the variant last rolled in Update instead of rolling a new one.
			animator.SetFloat("warmingState",warmState);
			animator.SetBool("warmUp", true);
        }
	}

	
	public bool IsAnimatingStateInLayer (string stateName, int layer) {
		if(animator) {
			return animator.GetCurrentAnimatorStateInfo(layer).IsName(stateName);
		}
        return false;
	}
    
    public void setAnimatorSpeed(float speed) 
    {
		animator.speed = speed;
	}
	
	public void RefreshAnimatorStatesAndSpeed (){
		if (animator != null)
        {        
            animator.speed = animSpeed;
		    HitLayerCurrentState = animator.GetCurrentAnimatorStateInfo(1);
		    BehavioursLayerCurrentState = animator.GetCurrentAnimatorStateInfo(2);
        }
	}
	
	public void RestartBehaviourAnimationStates(){
		animator.SetBool("PlayerFailed", false);
		animator.SetBool("PlayerScored", false);
		animator.SetBool("warmUp", false);
	}

	/// <summary>
	/// Clears the hit-type flags but not isHitting, which only StopHit clears.
	/// </summary>
	public void RestartHitAnimationStates (){
		if (animator != null)
        {
            animator.SetBool ("Normal_Hit", false);
            animator.SetBool ("Low_Hit", false);
            animator.SetBool ("Two_Sides_Hit", false);
        }
	}
	
	public void StopPlayerMotion (){
		if (animator != null)
        {
            animator.SetBool("MoveForward", false);
            animator.SetBool("MoveBackward", false);
            animator.SetBool("StayIdle", true);
        }
	}
	
	public void SetHitSpeed (float HitSpeed){
        if (animator != null)
        {
		    animator.SetFloat ("Hit_Speed", HitSpeed);
        }
	}
	
	public void StopHit () {
		setAnimatorBools("isHitting", false);
	}
	
	/// <summary>
	/// Any X other than MIDDLE maps to 1 and any Y other than UP maps to 0. That gives four blend
	/// corners: middle-up (0,1), middle-other (0,0), side-up (1,1) and side-other (1,0).
	/// </summary>
	public void SetHitBallPosition(XY_POSITION ballPositionX, XY_POSITION ballPositionY){
		if (ballPositionX == XY_POSITION.MIDDLE){
			if (ballPositionY == XY_POSITION.UP){
				animator.SetFloat("Ball_X_Axis", 0);
				animator.SetFloat("Ball_Y_Axis", 1);
			} else {
				animator.SetFloat("Ball_X_Axis", 0);
				animator.SetFloat("Ball_Y_Axis", 0);
			}
		} else {
			if (ballPositionY == XY_POSITION.UP){
				animator.SetFloat("Ball_X_Axis", 1);
				animator.SetFloat("Ball_Y_Axis", 1);
			}else {
				animator.SetFloat("Ball_X_Axis", 1);
				animator.SetFloat("Ball_Y_Axis", 0);
			}
		}
	}

	/// <summary>
	/// HIGH shares the Normal_Hit flag with NORMAL, and an unlisted type sets only isHitting.
	/// </summary>
	public void AnimatePlayerHit (HIT_TYPE playerHitType){
		setAnimatorBools("isHitting", true);
		switch (playerHitType){
		case HIT_TYPE.NORMAL :
			setAnimatorBools("Normal_Hit", true);
			break;

		case HIT_TYPE.HIGH :
			setAnimatorBools("Normal_Hit", true);
			break;

		case HIT_TYPE.LOW :
			setAnimatorBools("Low_Hit", true);
			break;

		case HIT_TYPE.TWO_SIDES :
			setAnimatorBools("Two_Sides_Hit", true);
			break;

		default : 
			break;
		}
	}

	public void AnimateTournamentWon (){
		setAnimatorBools("Tournament_won", true);
	}
	
	public void setAnimatorBools(string id, bool value) {
		animator.SetBool(id, value);
	}
	
	/// <summary>
	/// True whenever the cached hit-layer state is none of Hit, Low or Two_Sides, including before
	/// the first refresh, while the cache holds its default.
	/// </summary>
	public bool HitAnimationFinished (){
		if ( HitLayerCurrentState.nameHash == state_Hit ||
			    HitLayerCurrentState.nameHash == state_Hit_Low ||
			    HitLayerCurrentState.nameHash == state_Hit_Two_sides){
				return false;
			}
				return true;
	}

	/// <summary>
	/// Reads the hit layer live rather than from the cache, and returns the length in seconds of
	/// its current state.
	/// </summary>
	public float getAnimationTimeForAnimation(){
		float HitAnimationTime = animator.GetCurrentAnimatorStateInfo(1).length; 

		return HitAnimationTime;
	}

	/// <summary>
	/// True while the cached behaviours state is PlayerFailed or PlayerScored.
	/// </summary>
	public bool shouldRestartBehaviours() {
		if (BehavioursLayerCurrentState.nameHash == state_Behaviour_Failed || BehavioursLayerCurrentState.nameHash == state_Behaviour_Scored){
			return true;
		}
		return false;
	}
} 
