/*
 * Wraps the AudioSource on the same GameObject: play sets up and starts a clip, timed or faded
 * endings stop it, and destroy hands the component back to the AudioManager singleton through
 * finishOrRecycle.
 */
using UnityEngine;
using System.Collections;

public class AudioPlaying : MonoBehaviour {

	public AudioSource audioSource { get; set; }

	void Awake(){
		this.audioSource = GetComponent<AudioSource> ();
	}

	public void play(AudioClip audioClip, float volume, bool loop, bool destroyOnEnd){
		this.audioSource.clip = audioClip;
		this.audioSource.volume = volume;
		this.audioSource.loop = loop;

		this.resume ();
		if (destroyOnEnd) {
			// The delay is divided by pitch because playback runs faster at higher pitch: a 4 s
			// clip at pitch 2 ends after 2 s.
			Invoke ("destroy",this.audioSource.clip.length / this.audioSource.pitch );
		}

	}

	public void stop(){
		audioSource.Stop ();
	}

	public void resume(){
		audioSource.Play ();
	}

	public void destroy(){
		this.stop ();
		SingletonPelota<AudioManager>.Instance.finishOrRecycle (this);
	}

	public void fadeOutAndDestroy(float speed){
		StartCoroutine (fadeOutAndDestroyAudioSourceVolume (speed));
	}
	
	/// <summary>
	/// Volume drops by fadeOutSpeed per second, once per frame; from volume 1 at speed 0.5 the loop
	/// ends after about 2 s, then destroy runs.
	/// </summary>
	private IEnumerator fadeOutAndDestroyAudioSourceVolume(float fadeOutSpeed){
		while(audioSource.volume > 0){
			audioSource.volume -= fadeOutSpeed * Time.deltaTime;
			yield return null;
		}
		
		destroy ();
	}
	
	public void fadeOutAndStop(float speed){
		StartCoroutine (fadeOutAndStopAudioSourceVolume (speed));
	}
	
	private IEnumerator fadeOutAndStopAudioSourceVolume(float fadeOutSpeed){
		while(audioSource.volume > 0){
			audioSource.volume -= fadeOutSpeed * Time.deltaTime;
			yield return null;
		}
		stop();
	}
}
