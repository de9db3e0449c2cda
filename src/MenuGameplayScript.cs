/*
 * Animates the gameplay pause button along its local y axis, keeping x and z. Start slides it to y
 * 802.678 over about one second and resets the static MenuPauseVisible flag, which outlives scene
 * loads because it is static. PulsarBotonPauseEscondido moves it to y 696.1946 ten times faster,
 * in about 0.1 s.
 */
using UnityEngine;
using System.Collections;

public class MenuGameplayScript : MonoBehaviour {

	public GameObject PauseButton;

	public static bool MenuPauseVisible = false;

	// Use this for initialization
	void Start () {
	
		StartCoroutine(AppearBottonPause());

		MenuPauseVisible = false;

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void  PulsarBotonPauseEscondido () {
		
		StartCoroutine(MoveDownPause());
		
	}

	private IEnumerator MoveDownPause()
	{
		Vector3 startPosition = PauseButton.transform.localPosition;
		
		Vector3 endPosition = new Vector3(PauseButton.transform.localPosition.x, 696.1946f, PauseButton.transform.localPosition.z);
		
		float factor = 0f;
		
		
		while(!PauseButton.transform.localPosition.Equals(endPosition))
		{
			PauseButton.transform.localPosition = Vector3.Lerp (startPosition, endPosition, factor);
			// At 10 per second and 60 fps, each frame adds about 0.167, so t reaches 1 after six
			// frames.
			factor += 10.0f * Time.deltaTime;
			yield return 0;
			
		}
	}

	private IEnumerator AppearBottonPause()
	{
		Vector3 startPosition = PauseButton.transform.localPosition;
		
		Vector3 endPosition = new Vector3(PauseButton.transform.localPosition.x, 802.678f, PauseButton.transform.localPosition.z);
		
		float factor = 0f;
		
		while(!PauseButton.transform.localPosition.Equals(endPosition))
		{
			PauseButton.transform.localPosition = Vector3.Lerp (startPosition, endPosition, factor);
			factor += Time.deltaTime;
			yield return 0;
			
		}
	}


}
