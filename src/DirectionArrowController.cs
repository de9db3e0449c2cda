/*
 * The arrow under a player ("DirectionArrow") that shows where a hit will send the ball: shown or
 * hidden with its renderers, and turned to look along the direction the hit controller gives, which is
 * in the player's own frame.
 */
using UnityEngine;

public class DirectionArrowController : MonoBehaviour {

	public void SetEnabled (bool isEnabled) {
		foreach (Renderer arrowRenderer in GetComponentsInChildren<Renderer>()) {
			arrowRenderer.enabled = isEnabled;
		}
	}

	public void SetRotation (Vector3 direction) {
		transform.localRotation = Quaternion.LookRotation(direction);
	}
}
