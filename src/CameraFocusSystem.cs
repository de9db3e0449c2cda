/*
 * Moves the gameplay camera once GameController reports the game loaded. In PLAYING state it eases
 * back to its starting rotation, picks the player with the largest z, and follows whichever of
 * that player or the ball has the larger z, staying a fixed distance behind it and tracking
 * players[0] sideways. In CELEBRATING state it eases to a spot beside and in front of winnerPlayer
 * and looks at a point above it. Every move is a Lerp scaled by frame time, so the camera
 * approaches its target gradually.
 */
using UnityEngine;
using System.Collections.Generic;


public class CameraFocusSystem : MonoBehaviour {


	public CAMERA_STATE cameraState;
	/// <summary>
	/// Offset added to the followed object's z to place the camera.
	/// </summary>
	private const float MAX_CAMERA_BACK_DISTANCE = 6.5f;
    private const float CELEBRATION_CAMERA_Z_DISTANCE = 1.5f;
    private const float CELEBRATION_CAMERA_Y_DISTANCE = 1.5f;
    private const float CELEBRATION_CAMERA_X_DISTANCE = 1f;
    private const float BALL_CAMERA_CORRECTION = 5;
    private const float LERP_SMOOTHNESS = 2f;
    private const float CELEBRATING_LERP_SMOOTHNESS = 3f;
	public GameObject ballObject;
	public float MAX_Z_DISTANCE_BACK, MAX_CAMERA_LEFT_DISTANCE, CAMERA_UP_DISTANCE;
	public GameObject currentFocusedPlayer, winnerPlayer;
	private Vector3 originalPosition, playerOriginalPosition;
	public List<GameObject> players = new List<GameObject>();
	public int totalPlayers = 1;
	private GameController gameController;
	Quaternion originalRotation;


	// Use this for initialization
	void Start () 
	{
		gameController =  GameObject.Find("GameController").gameObject.transform.GetComponent<GameController>();
		InitScene ();
	}

	/// <summary>
	/// Requires at least one entry in players; the first is the initial focus and its start
	/// position is the reference for sideways tracking.
	/// </summary>
	void InitScene()
	{
		originalPosition = this.transform.position;
		originalRotation = this.transform.rotation;
		currentFocusedPlayer = players[0];
		playerOriginalPosition = currentFocusedPlayer.transform.position;
		cameraState = CAMERA_STATE.PLAYING;
	}

	// Update is called once per frame
	void Update () 
	{
        if (gameController.gameLoaded)
        {
            if (cameraState == CAMERA_STATE.PLAYING)
            {
                this.transform.rotation = Quaternion.Lerp(this.transform.rotation, originalRotation, Time.deltaTime * LERP_SMOOTHNESS);
                SetCurrentFocusedPlayer();

                // A ball z below the leading player's z means the player is followed; otherwise
                // the ball is.
                if (ballObject.transform.position.z < currentFocusedPlayer.transform.position.z)
                {
                    SetFocusInClosestObject(currentFocusedPlayer);
                }
                else
                {  
                    SetFocusInClosestObject(ballObject);
                }
            }
            else if (cameraState == CAMERA_STATE.CELEBRATING)
            {
                currentFocusedPlayer = winnerPlayer;
                MoveCameraToTheFront();
            }
        }
	}

	private void SetCurrentFocusedPlayer()
	{
		GameObject moreForwardPlayer = players [0];
		foreach(GameObject currentPlayer in players)
		{
			if(currentPlayer.transform.position.z > moreForwardPlayer.transform.position.z)
			{
				moreForwardPlayer = currentPlayer;
			}
		}

		currentFocusedPlayer = moreForwardPlayer;
	}
	
	private void SetFocusInClosestObject(GameObject currentFocusedObject)
	{
		// Below MAX_Z_DISTANCE_BACK the camera sits 6.5 units past the object, so a ball at z 2
		// gives a target z of 8.5; at or beyond it the z target freezes at MAX_Z_DISTANCE_BACK +
		// 6.5 and the camera also rises and tilts.
		if(currentFocusedObject.transform.position.z < MAX_Z_DISTANCE_BACK)
		{
			FocusObjectNormally(currentFocusedObject);
		}else
		{
			FocusWhenObjectReachedBackWall();
		}
	}


	private void FocusObjectNormally(GameObject currentFocusedObject)
	{
		FocusObjectWithZPosition(currentFocusedObject.transform.position.z + MAX_CAMERA_BACK_DISTANCE);
	}

	private void FocusWhenObjectReachedBackWall()
	{
		FocusObjectWithZPosition(MAX_Z_DISTANCE_BACK + MAX_CAMERA_BACK_DISTANCE);
		MoveCameraUp();
	}

	private void MoveCameraUp()
	{
		// FocusObjectWithZPosition runs first each frame and pulls the height toward the original
		// y; this then pulls it toward CAMERA_UP_DISTANCE.
		Vector3 newCameraPosition = new Vector3 (this.transform.position.x, CAMERA_UP_DISTANCE, this.transform.position.z);
		this.transform.position = Vector3.Lerp (this.transform.position, newCameraPosition, Time.deltaTime * LERP_SMOOTHNESS);
		this.transform.rotation = Quaternion.Lerp (this.transform.rotation, Quaternion.Euler (32.82684f, 178.9265f, 358.9441f), Time.deltaTime * LERP_SMOOTHNESS);
	}

	private void FocusObjectWithZPosition (float z)
	{
		float xPosition;
		// The sideways target is players[0].x capped at MAX_CAMERA_LEFT_DISTANCE; the displacement
		// arithmetic cancels out, so x ends up equal to that capped value, e.g. a player at 3 with
		// a cap of 2 gives 2.
		if (players [0].transform.position.x > MAX_CAMERA_LEFT_DISTANCE) {
						xPosition = MAX_CAMERA_LEFT_DISTANCE;
				} else {
						xPosition = players [0].transform.position.x;
				}

		float displacement = xPosition - playerOriginalPosition.x;
		Vector3 newCameraPosition = new Vector3(playerOriginalPosition.x + displacement, originalPosition.y, z);
		// A Lerp factor of deltaTime·2 covers about 3 % of the remaining distance per frame at 60
		// frames per second.
		this.transform.position = Vector3.Lerp (this.transform.position, newCameraPosition, Time.deltaTime * LERP_SMOOTHNESS);
	}


    private void MoveCameraToTheFront()
    {
        FocusCelebratingObjectWithZPosition();
        Vector3 destination = new Vector3(currentFocusedPlayer.transform.position.x, currentFocusedPlayer.transform.position.y + CELEBRATION_CAMERA_Y_DISTANCE, currentFocusedPlayer.transform.position.z);
        this.transform.LookAt(destination);
	}

    private void FocusCelebratingObjectWithZPosition()
    {
        Vector3 newCameraPosition = new Vector3(currentFocusedPlayer.transform.position.x + CELEBRATION_CAMERA_X_DISTANCE, currentFocusedPlayer.transform.position.y + CELEBRATION_CAMERA_Y_DISTANCE, currentFocusedPlayer.transform.position.z - CELEBRATION_CAMERA_Z_DISTANCE);
        this.transform.position = Vector3.Lerp(this.transform.position, newCameraPosition, Time.deltaTime * CELEBRATING_LERP_SMOOTHNESS);
    }
}
