/*
 * Keeps the intro music object alive across scenes. When a non-game scene loads with music enabled
 * and the stored track has stopped, it replaces the AudioPlaying component with a new one resumed
 * at the old track's time; when the game scene loads, it fades the track out and disables this
 * object's AudioListener.
 */
using UnityEngine;

public class MainMenuMusicLoader : MonoBehaviour {

	// Use this for initialization
	void Start () {
        Debug.Log("MUSICA");
        SingletonPelota<GlobalData>.Instance.menuMusic = SingletonPelota<AudioManager>.Instance.playAudio(AUDIOS.MUSICAINTRO, 1f, 15, true, false, null, 0);
        DontDestroyOnLoad(gameObject);
	}

    void OnLevelWasLoaded(int level)
    {
        if (Settings.Instance.MusicIsOn)
        {
            if (!SingletonPelota<GlobalData>.Instance.menuMusic.audioSource.isPlaying && level != GlobalConstants.GAME_SCENE_LEVEL)
            {
                gameObject.GetComponent<AudioListener>().enabled = true;
                Destroy(SingletonPelota<GlobalData>.Instance.menuMusic);
                float time = SingletonPelota<GlobalData>.Instance.menuMusic.audioSource.time;
                SingletonPelota<GlobalData>.Instance.menuMusic = SingletonPelota<AudioManager>.Instance.playAudio(AUDIOS.MUSICAINTRO, 1f, 15, true, false, null, time);
            }
            else
            {
                if (level == GlobalConstants.GAME_SCENE_LEVEL)
                {
                    // At 0.5 per second a track at volume 1 fades to silence in about 2 s.
                    SingletonPelota<GlobalData>.Instance.menuMusic.fadeOutAndStop(0.5f);
                    gameObject.GetComponent<AudioListener>().enabled = false;
                }

            }
        }
        DontDestroyOnLoad(gameObject);
    }
}
