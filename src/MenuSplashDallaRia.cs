/*
 * Shows the splash scene for timeOut seconds, then loads the principalMenu scene.
 */
using UnityEngine;

public class MenuSplashDallaRia : MonoBehaviour {

    public float timeOut;


	// Use this for initialization
	void Start () {
        Invoke("LoadLevel", timeOut);
	}
	
	void UFpdate () {
	}


    public void LoadLevel()
    {
        Application.LoadLevel("principalMenu");
    }
}
