/*
 * Sits on a child object with a trigger collider and sets the parent's
 * PlayerController.ballInRadius flag: true when a collider on BallLayer enters, false when it
 * leaves. Other layers are ignored, and the parent must carry a PlayerController.
 */
using UnityEngine;

public class BallActionRadiusDetector : MonoBehaviour {

	void OnTriggerEnter(Collider other) {
		GameObject sceneElement = other.gameObject;
		if(sceneElement.layer == LayerMask.NameToLayer("BallLayer"))
		{
			GameObject parent = this.transform.parent.gameObject;
            PlayerController playerController = parent.GetComponent<PlayerController>();
            playerController.ballInRadius = true;
		}
	}

    void OnTriggerExit(Collider other) {
        GameObject sceneElement = other.gameObject;
        if(sceneElement.layer == LayerMask.NameToLayer("BallLayer"))
        {
            GameObject parent = this.transform.parent.gameObject;
            PlayerController playerController = parent.GetComponent<PlayerController>();
            playerController.ballInRadius = false;
        }
    }
}
