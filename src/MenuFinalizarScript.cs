/*
 * Slides the Try Again and Menu buttons from wherever they start to fixed local positions when the
 * end screen appears. Start launches both coroutines together. Each one raises its interpolation
 * factor by the frame time, so the factor reaches 1 and the button reaches its target after about
 * one second.
 */
using UnityEngine;
using System.Collections;

public class MenuFinalizarScript : MonoBehaviour {

	public GameObject TryAgain;
	public GameObject MenuButton;

	private Vector3 posicionFinalTryAgain = new Vector3 (363.6f, 85f, 0f);
	private Vector3 posicionFinalMenu = new Vector3 (-364.94f, -85f, 0f);
	// Use this for initialization
	void Start () {

		StartCoroutine(AppearMenu());

		StartCoroutine(AppearTryAgain());
	}

	private IEnumerator AppearTryAgain()
	{
		float factor = 0;
		Vector3 posicionInicial = TryAgain.transform.localPosition;

		
		// Vector3.Equals compares components exactly, with no tolerance, so the loop stops only on
		// an exact match with the target.
		while(!TryAgain.transform.localPosition.Equals(posicionFinalTryAgain))
		{
			TryAgain.transform.localPosition = Vector3.Lerp(posicionInicial,posicionFinalTryAgain,factor);
			factor+= Time.deltaTime;
			yield return 0;
		}
	}
	
	private IEnumerator AppearMenu()
	{
		float factor = 0;
		Vector3 posicionInicial = MenuButton.transform.localPosition;
		
		
		while(!MenuButton.transform.localPosition.Equals(posicionFinalMenu))
		{
			MenuButton.transform.localPosition = Vector3.Lerp(posicionInicial,posicionFinalMenu,factor);
			factor+= Time.deltaTime;
			yield return 0;
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
