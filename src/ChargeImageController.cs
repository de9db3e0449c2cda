/*
 * Shows a localized loading label and a random tip, and keeps its object alive across scene loads.
 */
using UnityEngine;

public class ChargeImageController : MonoBehaviour {

    public tk2dTextMesh advice;
    public tk2dTextMesh loading;

    void Awake() {
        loading.text = LocalizationHelper.LocalizeString("LOADING_TEXT");
        loading.Commit();

        DontDestroyOnLoad(gameObject);
    }

	void Start () {

        GetRandomAdvice();
	}

    private void GetRandomAdvice() {

        // The integer overload of Random.Range excludes the max, so the keys run from TIP_1 to
        // TIP_7.
        int adviceNumber = Random.Range(1, 8);

        advice.text = LocalizationHelper.LocalizeString("TIP_" + adviceNumber);
        advice.Commit();

    }
	
}
