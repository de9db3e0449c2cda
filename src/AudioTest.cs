/*
 * Exposes one assignable GameObject field; its Start does nothing.
 */
using UnityEngine;

public class AudioTest : MonoBehaviour {

	public GameObject parentAudioGameObject;

	void Start () {
	}
	
}
