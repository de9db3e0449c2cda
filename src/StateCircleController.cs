/*
 * Shows a player's hit state as a textured, tinted circle. Each frame, Update reads circleState
 * and reapplies the material. NORMAL uses simpleTexture in white. GRAY, RED, ORANGE and GREEN use
 * hitTexture, with a white, red, orange or green tint.
 */
using UnityEngine;

public class StateCircleController : MonoBehaviour {

	public enum CIRCLE_HIT_STATE{NORMAL,GRAY,RED,ORANGE,GREEN};
	/// <summary>
	/// It is read every frame, so a change from outside shows on the next Update. Start sets it to
	/// NORMAL.
	/// </summary>
	public CIRCLE_HIT_STATE circleState;
	public Texture2D simpleTexture;
	public Texture2D hitTexture;
	// Use this for initialization
	void Start () {
		circleState = CIRCLE_HIT_STATE.NORMAL;
		renderer.material.mainTexture = simpleTexture;
	}
	
	// Update is called once per frame
	void Update () {
		// The texture and color are set every frame even when the state hasn't changed.
		Color32 whiteColor = new Color32(255,255,255,255);
		switch(circleState)
        {
			case CIRCLE_HIT_STATE.NORMAL:
				renderer.material.color = whiteColor;
				renderer.material.mainTexture = simpleTexture;
				break;
			case CIRCLE_HIT_STATE.GRAY:
				renderer.material.mainTexture = hitTexture;
				renderer.material.color = whiteColor;
				break;
			case CIRCLE_HIT_STATE.RED:
				renderer.material.mainTexture = hitTexture;
				Color32 redColor = new Color32(179,0,0,255);
				renderer.material.color = redColor;
				break;
			case CIRCLE_HIT_STATE.ORANGE:
				renderer.material.mainTexture = hitTexture;
				Color32 orangeColor = new Color32(179,132,0,255);
				renderer.material.color = orangeColor;
				break;
			case CIRCLE_HIT_STATE.GREEN:
				Color32 greenColor = new Color32(26,179,0,255);
				renderer.material.mainTexture = hitTexture;
				renderer.material.color = greenColor;
				break;		
		}
	}
}
