/*
 * The serve bar on "ServiceBar". The first tap starts its marker at the foot of the bar, climbing
 * to the top and falling back until the second tap stops it. Where it stops is the serve: within
 * TOP_ZONE pixels of the top it is overhit (HIGH, a 25 m/s fault), farther than BOTTOM_ZONE it is
 * underhit (LOW, a 10 m/s fault), and between the two it is a good serve (NORMAL) whose speed
 * SimpleHitController.getPonderatedVelocity grades from DistanceToTheTopOfTheBar, 21 down to 16.
 */
using UnityEngine;

public class FirstServiceBar : MonoBehaviour {

	private const float BAR_HEIGHT = 300f;		// pixels
	private const float MARKER_SPEED = 300f;	// pixels per second, one second from foot to top
	private const float TOP_ZONE = 20f;
	private const float BOTTOM_ZONE = 260f;

	public Transform marker;					// drawn marker, placed at its height on the bar's y axis

	private float markerHeight;
	private float markerDirection;				// 1 climbing, -1 falling, 0 stopped

	public float DistanceToTheTopOfTheBar {
		get { return BAR_HEIGHT - markerHeight; }
	}

	public void StartFirstService () {
		markerHeight = 0;
		markerDirection = 1;
	}

	public void StopFirstService () {
		markerDirection = 0;
	}

	public ACCURACY GetAFirstServiceAccuracy () {
		if (DistanceToTheTopOfTheBar < TOP_ZONE) {
			return ACCURACY.HIGH;
		}
		if (DistanceToTheTopOfTheBar > BOTTOM_ZONE) {
			return ACCURACY.LOW;
		}
		return ACCURACY.NORMAL;
	}

	void Update () {
		if (markerDirection == 0) {
			return;
		}
		markerHeight += markerDirection * MARKER_SPEED * Time.deltaTime;
		if (markerHeight >= BAR_HEIGHT) {
			markerHeight = BAR_HEIGHT;
			markerDirection = -1;
		} else if (markerHeight <= 0) {
			markerHeight = 0;
			markerDirection = 1;
		}
		if (marker != null) {
			marker.localPosition = new Vector3(marker.localPosition.x, markerHeight, marker.localPosition.z);
		}
	}
}
