/*
 * Picks the tutorial background for the player's language on start, loading the matching tk2d
 * sprite collection from Resources and showing its "background" sprite on this object's
 * tk2dSprite.
 */
using UnityEngine;

public class BackgroundLocalizationHelper : MonoBehaviour {

    private tk2dSprite backgroundImage;

    // Use this for initialization
    void Start () {
	    // Obtener background image sprite
        backgroundImage = gameObject.GetComponent<tk2dSprite>();

        // Comprobar idioma seleccionado
        switch (Settings.Instance.SelectedLanguage)
        {
            case LANGUGE.ENGLISH:
                // Cargar imagen fondo inglés
				tk2dSpriteCollectionData backgroundAtlasEnglish = Resources.Load("atlas/fondotutorial7eng data/fondotutorial7eng", typeof(tk2dSpriteCollectionData)) as tk2dSpriteCollectionData;
                // Both languages use the sprite name "background"; only the loaded collection
                // differs.
                backgroundImage.SetSprite(backgroundAtlasEnglish, "background");
                break;
            case LANGUGE.BASQUE:
                // Cargar imagen fondo euskera
				tk2dSpriteCollectionData backgroundAtlasBasque = Resources.Load("atlas/fondotutorial7esk data/fondotutorial7esk", typeof(tk2dSpriteCollectionData)) as tk2dSpriteCollectionData;
                backgroundImage.SetSprite(backgroundAtlasBasque, "background");
                break;
            // Any other language leaves the sprite as it was set up in the scene.
            default:
                break;
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
