using UnityEngine;

public class PixelPerfectCamera : MonoBehaviour {
	
	void Awake () 
	{
		Camera cam = GetComponent<Camera>();
		
		
		cam.orthographicSize = Screen.height / 2;

		Debug.Log ("	cam.orthographicSize "+ cam.orthographicSize);
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}
