/*
 * Slides the three pause menu buttons in and out. Start records each button's scene position as
 * its hidden one, derives the shown positions from the Continue sprite's width and removes the
 * camera anchors under the menu. appearMenuPause activates the menu and chains the slides
 * Continue, Restart, Menu; DissappearMenu runs them in reverse order, Menu, Restart, Continue, and
 * then deactivates the menu and sets Time.timeScale back to 1.
 */
using UnityEngine;
using System.Collections;

public class MenuPause2Script : MonoBehaviour {

	public GameObject ContinueButton;
	public GameObject RestartButton;
	public GameObject MenuButton;

	public Vector3 posicionFinalContinue;
	private Vector3 posicionFinalMenu;
	private Vector3 posicionFinalRestart;
	private Vector3  posicionInicialContinue;
	private Vector3 posicionInicialMenu;
	private Vector3 posicionInicialRestart;

	private Component[] arrayAnchor;

	// Use this for initialization
	void Start () {

		posicionInicialContinue = ContinueButton.transform.localPosition;
		
		posicionInicialMenu = MenuButton.transform.localPosition;

		posicionInicialRestart = RestartButton.transform.localPosition;

		updateFinalPositions();

		// Runs after the start positions are read, so those are the positions the buttons had in
		// the scene.
		deleteAnchors();
					
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void appearMenuPause()
	{
		// Activation has to come first, because Unity cannot start a coroutine on an inactive
		// object.
		this.gameObject.SetActive(true);
		StartCoroutine(AppearContinue());
		
	}

	private IEnumerator AppearRestart()
	{
		float factor = 0;
		
		
		
		while(!RestartButton.transform.localPosition.Equals(posicionFinalRestart))
		{
			RestartButton.transform.localPosition = Vector3.Lerp(posicionInicialRestart,posicionFinalRestart,factor);
			// Lerp clamps factor to 1, so the button lands exactly on its end point and the exact
			// Equals test ends the loop; with a fixedDeltaTime of 0.02 each frame adds 0.14 and a
			// slide takes eight frames. Time.fixedDeltaTime, unlike Time.deltaTime, does not drop
			// to 0 with Time.timeScale, so the slide still moves while the game is paused.
			factor+= 7 * Time.fixedDeltaTime;
			yield return 0;
		}
				StartCoroutine(AppearMenu());
		
	}
	
	private IEnumerator AppearMenu()
	{
		float factor = 0;
		
		
		while(!MenuButton.transform.localPosition.Equals(posicionFinalMenu))
		{
			MenuButton.transform.localPosition = Vector3.Lerp(posicionInicialMenu,posicionFinalMenu,factor);
			factor+= 7 * Time.fixedDeltaTime;
			yield return 0;
		}
		
	}
	
	private IEnumerator AppearContinue()
	{
		float factor = 0;
		
		
		while(!ContinueButton.transform.localPosition.Equals(posicionFinalContinue))
		{
			ContinueButton.transform.localPosition = Vector3.Lerp(posicionInicialContinue,posicionFinalContinue,factor);
			factor+= 7 * Time.fixedDeltaTime;
			yield return 0;
		}

		StartCoroutine(AppearRestart());
	}

	private IEnumerator DisAppearRestart()
	{
		float factor = 0;
		
		
		
		while(!RestartButton.transform.localPosition.Equals(posicionInicialRestart))
		{
			RestartButton.transform.localPosition = Vector3.Lerp(posicionFinalRestart,posicionInicialRestart,factor);
			factor+= 7 * Time.fixedDeltaTime;
			yield return 0;
		}

		StartCoroutine(DisAppearContinue());
				
		
	}
	
	private IEnumerator DisAppearMenu()
	{
		float factor = 0;
		
		
		while(!MenuButton.transform.localPosition.Equals(posicionInicialMenu))
		{
			MenuButton.transform.localPosition = Vector3.Lerp(posicionFinalMenu, posicionInicialMenu,factor);
			factor+= 7 *Time.fixedDeltaTime;
			yield return 0;
		}

		StartCoroutine(DisAppearRestart());
		
	}
	
	private IEnumerator DisAppearContinue()
	{
		float factor = 0;
		
		
		while(!ContinueButton.transform.localPosition.Equals(posicionInicialContinue))
		{
			ContinueButton.transform.localPosition = Vector3.Lerp(posicionFinalContinue,posicionInicialContinue,factor);
			factor+= 7 *Time.fixedDeltaTime;
			yield return 0;
		}
                // Deactivation ends the chain, and normal game speed returns only once the last
                // button is hidden.
                this.gameObject.SetActive(false);
                Time.timeScale = 1;
                
	}


	public void DissappearMenu()
	{
		StartCoroutine(DisAppearMenu());

	}

	public void deleteAnchors()
	{
	    arrayAnchor = this.GetComponentsInChildren(typeof(tk2dCameraAnchor));
		for( int i=0; i<arrayAnchor.Length; i++)
		{
			Component particularAnchor = arrayAnchor[i];
			
			Destroy(particularAnchor);
		}
	}

	public void updateFinalPositions()
	{
         // Acceder a la variable size de mi componente
		   tk2dSprite sprite = ContinueButton.GetComponent<tk2dSprite>();
           Bounds mySpriteBounds = sprite.GetBounds();
  
           float spriteWidth = mySpriteBounds.size.x;
  
		 // Continue and Menu end at x = width / 4.5 and Restart at the mirrored x, keeping y and
		 // z, so every slide is horizontal; a sprite 450 units wide gives x 100 and -100.
		 posicionFinalContinue = new Vector3 ((spriteWidth/4.5f),posicionInicialContinue.y,posicionInicialContinue.z);
	     posicionFinalMenu = new Vector3 ((spriteWidth/4.5f),posicionInicialMenu.y,posicionInicialMenu.z);
		 posicionFinalRestart = new Vector3 (-(spriteWidth/4.5f), posicionInicialRestart.y, posicionInicialRestart.z);
	}
}
