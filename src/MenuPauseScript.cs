/*
 * A component whose lifecycle methods and UpdateGameTextLabels hook are all empty.
 */
using UnityEngine;

public class MenuPauseScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    

    public void UpdateGameTextLabels()
    {  
    }
}
