/*
 * Briefly shows the score after a point. showPoints activates the object and starts a coroutine
 * that grows the blue points, red points and dash from zero to double scale. The object is hidden
 * again after the GameController's restart time. Awake deactivates the object, so it stays hidden
 * until showPoints is called.
 */
using UnityEngine;
using System.Collections;

public class PointsMovementScript : MonoBehaviour {
	private GameObject gameControllerObject;
	private float delay;
	public  tk2dTextMesh bluePoints;
	public tk2dTextMesh redPoints;
	public GameObject dash;
	private float factor;
	
	private GameStatus gameStatusScript;
	
	Vector3 startScale = new Vector3(0.0f,0.0f,0.0f);
	Vector3 endScale = new Vector3(2.0f,2.0f,2.0f);
	

	void Awake()
	{
		gameControllerObject = GameObject.Find("GameController");
		gameStatusScript = gameControllerObject.GetComponent<GameStatus>();
		delay = gameControllerObject.GetComponent<GameController>().getRestartTime();		
		transform.gameObject.SetActive(false);
	}
		
	IEnumerator movePoints() 
	{
		Debug.Log("MOVE POINTS");
		// The hide is scheduled before the animation starts, so it runs after delay whether or not
		// the growth has finished.
		Invoke("DismissPointLabel",delay);
		SetUpPointsToShow();
		// Vector3.Lerp clamps factor at 1, so scale reaches exactly 2 once factor passes 1. At 3
		// per second of game time that takes about a third of a second, and then the loop ends.
		while(!redPoints.transform.localScale.x.Equals(2.0f) )
		{
			bluePoints.transform.localScale = Vector3.Lerp(startScale, endScale, factor);
			redPoints.transform.localScale = Vector3.Lerp(startScale, endScale, factor);
			dash.transform.localScale = Vector3.Lerp(startScale, endScale, factor);
			factor = factor + 3.0f * Time.deltaTime;
			yield return 0;
		}
		// Reset so the next showPoints grows from zero again.
		factor = 0;
	}
	
	private void SetUpPointsToShow(){
		bluePoints.transform.localScale = new Vector3 (0.0f,0.0f,0.0f);
		redPoints.transform.localScale = new Vector3 (0.0f,0.0f,0.0f);
		dash.transform.localScale = new Vector3(0.0f,0.0f,0.0f);
		redPoints.text = gameStatusScript.getRedTeamPoints().ToString();
		bluePoints.text = gameStatusScript.getBlueTeamPoints().ToString();
		redPoints.Commit();
		bluePoints.Commit();
	}
	
	private void DismissPointLabel()
	{
		transform.gameObject.SetActive(false);
	}
	
	public void showPoints()
	{
		transform.gameObject.SetActive(true);
		StartCoroutine(movePoints());
	}
}
