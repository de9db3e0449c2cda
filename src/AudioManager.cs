/*
 * A singleton that plays audio clips through a pool of reusable audio objects. Awake creates three
 * pooled objects and loads every clip under Resources/Audio, keyed by the AUDIOS value parsed from
 * the clip's name. playAudio moves an object from recycledAudios to playingAudios, creating a new
 * one when the pool is empty, then parents it and starts the clip. finishOrRecycle and
 * stopAllAudios reset objects and move them back into the pool. Pooled objects are kept across
 * scene loads.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class AudioManager : SingletonPelota<AudioManager>
{
	private List<AudioPlaying> playingAudios;
	private List<AudioPlaying> recycledAudios;
	private Dictionary<AUDIOS, AudioClip> audioClips;
	private int initialPoolSize = 3;	
	private GameObject audioPlayingPrefab;	

	void Awake()
	{
		playingAudios = new List<AudioPlaying>();
		recycledAudios = new List<AudioPlaying> ();
		audioClips = new Dictionary<AUDIOS, AudioClip> ();
		audioPlayingPrefab = Resources.Load("Prefabs/Audio/Audio", typeof(GameObject)) as GameObject;	
		for(int i=0; i < initialPoolSize; i++)
		{
			recycledAudios.Add(createAudioObject());
		}
		loadAllAudioClips ();
	}
	private void loadAllAudioClips()
	{
		AudioClip[] audioArray = Resources.LoadAll("Audio", typeof(AudioClip)).Cast<AudioClip>().ToArray();
		for(int i = 0; i < audioArray.Length; i++)
		{
			// Each clip name must match an AUDIOS member, ignoring case, or Enum.Parse throws; two
			// clips that map to the same member make Add throw.
			AUDIOS audio = (AUDIOS)System.Enum.Parse(typeof(AUDIOS), audioArray[i].name, true);
			audioClips.Add(audio, audioArray[i]);
		}
	}	
	public AudioPlaying playAudio(AUDIOS audio, float volume, float minDistance, bool loop, bool destroyOnEnd, GameObject parent, float audioTime = 0)
	{
		AudioPlaying aP = null;		
		// Outside SceneDynamic the music setting decides whether anything plays; inside
		// SceneDynamic the sound-effects setting decides. When the chosen setting is off, the
		// method returns null, so callers must handle a null result.
		if((Settings.Instance.MusicIsOn && !Application.loadedLevelName.Equals("SceneDynamic")) 
		   || (Settings.Instance.SoundEffectsAreOn && Application.loadedLevelName.Equals("SceneDynamic")))
		{
			// Pooled objects parented to a scene object are destroyed with it; they leave the pool.
			playingAudios.RemoveAll(a => a == null);
			recycledAudios.RemoveAll(a => a == null);
			if(recycledAudios.Count == 0)
			{
				aP = createAudioObject();
				playingAudios.Add(aP);
			}
			else
			{
				aP = recycledAudios[0];
				recycledAudios.Remove(aP);
				playingAudios.Add(aP);
			}
			if(parent != null)
			{
				aP.transform.parent = parent.transform;
				aP.transform.localPosition = Vector3.zero;
			}
			else
			{
				aP.transform.parent = transform;
				aP.transform.localPosition = Vector3.zero;
			}
			// Throws KeyNotFoundException if no clip was loaded for this AUDIOS value.
			aP.play(audioClips[audio], volume, loop, destroyOnEnd);
			// The time is set after play is started, so playback begins from audioTime seconds
			// into the clip.
			aP.audioSource.time = audioTime;
			aP.audioSource.minDistance = minDistance;
		}
		return aP;
	}

	public void PlayAudioPlaying(AudioPlaying audioPlaying)
	{
		audioPlaying.audioSource.Play();
	}

	public void finishOrRecycle(AudioPlaying audioPlaying)
	{	
		resetAudioPlaying(audioPlaying);
		playingAudios.Remove(audioPlaying);
		recycledAudios.Add(audioPlaying);
	}
	public void stopAllAudios()
	{
		foreach(AudioPlaying audioPlaying in playingAudios)
		{
			resetAudioPlaying(audioPlaying);
			recycledAudios.Add(audioPlaying);
		}
		// The list is cleared after the loop, because removing items inside the foreach would
		// invalidate the enumerator.
		playingAudios.Clear ();
	}

	private void resetAudioPlaying(AudioPlaying audioPlaying)
	{
		// Unity's overloaded null check also skips objects that have been destroyed.
		if(audioPlaying)
		{
			// A pending destroy-on-end would otherwise stop the object's next sound and recycle it twice.
			audioPlaying.CancelInvoke("destroy");
			audioPlaying.audioSource.clip = null;
			audioPlaying.audioSource.loop = false;
			// The object is reparented under the manager, so it no longer follows its former
			// parent.
			audioPlaying.transform.parent = transform;
		}
	}
	
	private AudioPlaying createAudioObject()
	{
		GameObject audioObject = Instantiate(audioPlayingPrefab) as GameObject;
		// Pooled objects survive scene loads, so the pool stays usable from one scene to the next.
		DontDestroyOnLoad(audioObject);
		return audioObject.GetComponent<AudioPlaying>();
	}
}
