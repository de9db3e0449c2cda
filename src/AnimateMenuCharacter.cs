/*
 * On start, restores normal time scale and animator speed, gives animator layer 1 full weight, and
 * sets isIdle.
 */
using UnityEngine;

public class AnimateMenuCharacter : MonoBehaviour {

	private void Start()
	{		
		Animator anim = GetComponent<Animator>();
		Time.timeScale = 1.0F;
		anim.enabled = true;
		anim.speed = 1;
		anim.SetLayerWeight(1, 1);
		
		anim.SetBool("isIdle", true);	
	}
}
