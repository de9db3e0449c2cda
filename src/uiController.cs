/*
 * Unity component whose only action, donATHING, writes a fixed debug log line.
 */
using UnityEngine;

public class uiController : MonoBehaviour {
	void Start () {
	
	}
	
	void Update () {	
	}

	public void donATHING(){
		Debug.Log ("jordan");
	}
}
