using UnityEngine;

public class PauseMenuScript : MonoBehaviour
{
	//Background variables
	public GameObject backgrownd_lose;
	public GameObject backgrownd_win;

	// Use this for initialization
	void Start ()
	{
		//delete the background image in pasue menu
		Destroy(GameObject.Find("GameController").GetComponentInChildren<GUITexture>().transform.gameObject);
		SelectBackrowndImage ();
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}


	/// <summary>
	/// Selections the backroward image.
	/// </summary>
	public void SelectBackrowndImage()
	{
		GameStatus gameStatus = (GameStatus)GameObject.Find("GameController").GetComponent("GameStatus");
		if (gameStatus.getBlueTeamPoints() <= gameStatus.getRedTeamPoints()) {
			Destroy (backgrownd_win);
		} else {
			Destroy (backgrownd_lose);
		}
	}
}
