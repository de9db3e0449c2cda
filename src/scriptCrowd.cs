/*
 * Makes a spectator react to held number keys: each frame 0 or 9 is down, Update starts another
 * coroutine that waits a random delay, then crossfades this object's Animation to a randomly
 * picked applause, celebration or idle clip; with no key held and no clip playing, it may schedule
 * a delayed idle.
 */
using UnityEngine;
using System.Collections;

public class scriptCrowd : MonoBehaviour
{
	Animation anim;

	// Use this for initialization
	void Start ()
	{
	anim = GetComponent<Animation> ();
	}
	
	// Update is called once per frame
	void Update ()
	{

		if (Input.GetKey (KeyCode.Alpha0)) {
			StartCoroutine (Aplause ());		
		
				} else if (Input.GetKey (KeyCode.Alpha9)) {

			StartCoroutine (Celebrate ());
		
		} else if (!anim.isPlaying) {

			// Integer Range excludes its maximum, so this yields 1 to 9 and values 6 to 9 pass,
			// about 4 frames in 9.
			int intIdle = Random.Range (1, 10);

			if (intIdle > 5) {
				StartCoroutine (idle ());
			}
		}
	
	}

	IEnumerator Celebrate ()
	{	
		float range = Random.Range (0.0f, 2.0f);
		yield return new WaitForSeconds (range);
		// Yields 1 to 15, so only 3 of 15 rolls celebrate; the other 12 fall back to idle.
		int celebrate = Random.Range (1, 16);

		switch (celebrate) {
		case 1:
			PlayAnimationCelebration ();
			break;
		case 2:
			PlayAnimationCelebrationTwo ();
			break;
		case 3:
			PlayAnimationCelebrationThree ();
			break;
		default:
			PlayAnimationIdle ();
			break;
		}

	}

	IEnumerator idle ()
	{	
		float range = Random.Range (0.0f, 2.0f);
		yield return new WaitForSeconds (range);
		// Yields 1 to 4, so a quarter of rolls play idle and the rest do nothing.
		int idle = Random.Range (1, 5);
		switch (idle) {
			case 1:
				PlayAnimationIdle ();
				break;
		}		
	}

	IEnumerator Aplause ()
	{	
		float range = Random.Range (0.0f, 1.0f);
		yield return new WaitForSeconds (range);
		int Aplause = Random.Range (1, 5);		
		switch (Aplause) {
		case 1:
			PlayAnimationApplauseOne ();
			break;
		case 2:
			PlayAnimationApplauseTwo ();
			break;
		default:
			PlayAnimationIdle ();
			break;
		}

	}

	void PlayAnimationApplauseOne ()
	{
		anim.CrossFade ("applause");
	}
	
	void PlayAnimationApplauseTwo ()
	{
		anim.CrossFade ("applause2");
	}

	void PlayAnimationCelebration ()
	{
		anim.CrossFade ("celebration");
	}
	
	void PlayAnimationCelebrationTwo ()
	{
		anim.CrossFade ("celebration2");
	}

	void PlayAnimationCelebrationThree ()
	{
		anim.CrossFade ("celebration3");
	}	

	void PlayAnimationIdle ()
	{
		anim.CrossFade ("idle");
	}
}
