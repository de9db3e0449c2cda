/*
 * Animates one spectator built from a front and a rear sprite. Start picks a random CROWD value,
 * loads three numbered frames per side from Resources using that value's name, shows frame 0 and
 * turns toward the current camera's subject. Every 2 s without animation it rolls a chance to turn
 * again and play the frames once through a coroutine; the timer pauses while the coroutine runs.
 */
using UnityEngine;
using System.Collections.Generic;

public class CrowdAnimator : MonoBehaviour {

	private enum CROWD
	{
		CROWD_MIKELC,
		CROWD_ANDONI,
		CROWD_AINARA,
		CROWD_ERNESTO,
		CROWD_JONI,
		CROWD_ANDREA,
		CROWD_ARGI,
		CROWD_JON,
		CROWD_PABLO,
		CROWD_PATXI
	}

	/// <summary>
	/// One playthrough shows frames 1 and 2 for 0.15 s each, then frame 0 again after 0.45 s in
	/// total.
	/// </summary>
	private const float ANIM_CHANGE_TIME = 2, FRAME_TIME = 0.15f;
	private const int TOTAL_FRAMES = 3;
	private const int PROBABILITY_NEEDED = 4, MAX_PROBABILITY = 15;
	private const string RESOURCES_PATH = "2dGraphics/Gameplay/Crowd/";
	private const string GAME_CONTROLLER_NAME = "GameController";
	private const string FRONT_SPRITE = "spriteFront";
	private const string REAR_SPRITE = "spriteRear";

	private float timer;
	private bool isAnimating;
	private int currentFrame;
	private SpriteRenderer frontSpriteRenderer, rearSpriteRenderer;
	private List<Sprite> spritesFront = new List<Sprite>();
	private List<Sprite> spritesRear = new List<Sprite>();
	private GameController gameController;
	private string crowd_name;
	

	void Start () 
	{
		GetGameController ();
		GetCrowdName ();
		LoadSprites ();
		RotateCrowdToCamera();
	}

	private void GetGameController()
	{
		gameController = GameObject.Find (GAME_CONTROLLER_NAME).GetComponent<GameController> ();
	}

	private void GetCrowdName()
	{
		CROWD crowdRandom = EnumUtils.GetRandomEnum<CROWD> ();
		crowd_name = crowdRandom.ToString ();
	}

	private void LoadSprites()
	{
		GetSpriteRenderers ();
		AddSprites ();
		ResetSprites ();
	}

	private void GetSpriteRenderers()
	{
		Transform[] transforms = this.GetComponentsInChildren<Transform>();
		foreach (Transform element in transforms) {
			if (element.gameObject.name == FRONT_SPRITE) {
					frontSpriteRenderer = element.gameObject.GetComponentInChildren<SpriteRenderer>();
			} else if (element.gameObject.name == REAR_SPRITE) {
					rearSpriteRenderer = element.gameObject.GetComponentInChildren<SpriteRenderer>();
			}
		}
	}

	private void AddSprites()
	{
		for (int i = 0; i < TOTAL_FRAMES; i++) {
			// Paths follow RESOURCES_PATH + name + "/front_" + name + index, so each crowd folder
			// must hold front_ and rear_ files numbered 0 to 2.
			spritesFront.Add (Resources.Load<Sprite> (RESOURCES_PATH + crowd_name + "/front_" + crowd_name + i));
			spritesRear.Add (Resources.Load<Sprite> (RESOURCES_PATH + crowd_name + "/rear_" + crowd_name + i));
		}
	}

	private void ResetSprites()
	{
		frontSpriteRenderer.sprite = spritesFront [0];
		rearSpriteRenderer.sprite = spritesRear [0];
	}

	void Update () 
	{
		TryToAnimateCrowd();
	}

	private void RotateCrowdToCamera()
	{
	    GameObject focusedPlayer;
		// Without a current camera nothing turns. The intro camera is faced directly; any other
		// camera must carry CameraFocusSystem, whose focused player becomes the target.
		Camera currentCamera = gameController.currentCamera;
        if (currentCamera != null)
        {
            if (currentCamera.name == "CameraIntro")
            {
                focusedPlayer = currentCamera.gameObject;
            }
            else
            {
                focusedPlayer = currentCamera.GetComponent<CameraFocusSystem>().currentFocusedPlayer;
            }

            // When the target lies at a smaller or equal x, the sprite looks at the target's
            // mirror point in x instead: target x -3 becomes 3.
            if (focusedPlayer.transform.position.x > this.transform.position.x)
            {
                this.transform.LookAt(focusedPlayer.transform.position);
            }
            else
            {
                //Reflejamos en el eje x para mirar bien al jugador
                Vector3 directionToLook = new Vector3(-focusedPlayer.transform.position.x, focusedPlayer.transform.position.y, focusedPlayer.transform.position.z);
                this.transform.LookAt(directionToLook);
            }
        }
	}

	private void TryToAnimateCrowd()
	{
		AddTimeIfNotAnimating ();
		RefreshAnimation ();
	}

	private void AddTimeIfNotAnimating()
	{
		if (!isAnimating) {
				timer += Time.deltaTime;
		}
	}

	private void RefreshAnimation()
	{
		if (timer > ANIM_CHANGE_TIME) {
						timer = 0;
						CheckAnimationProbability ();
				}
	}

	private void CheckAnimationProbability()
	{
		// Integer Random.Range(0, 15) gives 0 to 14, so values 0 to 3 pass and the chance is 4 in
		// 15, about 27 % per roll.
		float random = Random.Range (0, MAX_PROBABILITY);
		if (random < PROBABILITY_NEEDED) {
				RotateCrowdToCamera();
				RunAnimation ();
		}
	}

	private void RunAnimation()
	{
		isAnimating = true;
		StartCoroutine (AnimateLoop ());
	}

	System.Collections.IEnumerator AnimateLoop()
	{
		while (isAnimating) 
		{
			yield return new WaitForSeconds(FRAME_TIME);
			currentFrame++;
			// Reaching TOTAL_FRAMES ends the loop through RestartAnimation, which clears
			// isAnimating, resets the frame and lets the timer run again.
			if (currentFrame == TOTAL_FRAMES) {
					RestartAnimation();
			}else{
				frontSpriteRenderer.sprite = spritesFront [currentFrame];
				rearSpriteRenderer.sprite = spritesRear [currentFrame];
			}
		}
	}

	private void RestartAnimation()
	{
		isAnimating = false;
		currentFrame = 0;
		ResetSprites ();
	}
}
