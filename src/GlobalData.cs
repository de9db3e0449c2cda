/*
 * Carries a shared menuMusic reference on a SingletonPelota-derived class.
 */
using UnityEngine;

public class GlobalData : SingletonPelota<GlobalData> {

	public AudioPlaying menuMusic;
	
}
