/*
 * Flies the intro camera along iTween paths while it keeps looking at the MidFronton object. With
 * OnePath it follows UpPath once over 55 s; otherwise it follows IntroPath over 25 s and, after 10
 * s, starts UpPath over 35 s. After 20 s in either mode MidFronton itself drifts toward a fixed
 * end position, which also shifts where the camera looks.
 */
using UnityEngine;

public class CameraIntroController : MonoBehaviour {

    public bool OnePath;

    private float TIME_TO_GO_UP_CAMERA = 10;
    private float TIME_TO_MOVE_MID_FRONTON = 20;

    private float LERP_SMOOTHNESS = 0.4F;

    private Vector3 MID_FRONTON_END_POSITION = new Vector3(-5.275853f, 1.875147f, 10.05872f);

    private GameObject MidFronton;
	
	private float elapsedTime;
	private bool movingUp = false;

	void Start () {
		MidFronton = GameObject.Find("MidFronton");
        if (OnePath)
        {
            iTween.MoveTo(gameObject, iTween.Hash("path", iTweenPath.GetPath("UpPath"), "time", 55));
        }else{
            iTween.MoveTo(gameObject, iTween.Hash("path", iTweenPath.GetPath("IntroPath"), "time", 25));
        }
	}
	
	void Update () {
        gameObject.transform.LookAt(MidFronton.transform.position);
        elapsedTime = elapsedTime + Time.deltaTime;
        if (OnePath)
        {
            if (elapsedTime > TIME_TO_MOVE_MID_FRONTON)
            {
                MidFronton.transform.position = Vector3.Lerp(MidFronton.transform.position, MID_FRONTON_END_POSITION, Time.deltaTime * LERP_SMOOTHNESS);
            }
        }
        else
        {
            // movingUp guards the switch so UpPath is started only once.
            if (elapsedTime > TIME_TO_GO_UP_CAMERA && !movingUp)
            {
                movingUp = true;

                iTween.MoveTo(gameObject, iTween.Hash("path", iTweenPath.GetPath("UpPath"), "time", 35));
            }
            if (elapsedTime > TIME_TO_MOVE_MID_FRONTON)
            {
                MidFronton.transform.position = Vector3.Lerp(MidFronton.transform.position, MID_FRONTON_END_POSITION, Time.deltaTime * LERP_SMOOTHNESS);
            }
        }
	}
}
