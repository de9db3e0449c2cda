/*
 * Carries a shared menuMusic reference on a SingletonPelota-derived class.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GlobalData : SingletonPelota<GlobalData> {

	public GlobalData(){}

	public AudioPlaying menuMusic;
	
}
