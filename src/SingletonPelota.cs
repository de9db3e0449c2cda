/*
 * Base class of the managers that outlive a scene (AudioManager, GlobalData, ReplayManager). The
 * first read of Instance finds the object carrying T, or creates one named after T, and keeps it
 * across scene loads; later reads return the same component until it is destroyed.
 */
using UnityEngine;

public class SingletonPelota<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T instance;

	public static T Instance {
		get {
			if (instance == null) {
				instance = (T)FindObjectOfType(typeof(T));
				if (instance == null) {
					instance = new GameObject(typeof(T).Name).AddComponent<T>();
				}
				DontDestroyOnLoad(instance.gameObject);
			}
			return instance;
		}
	}
}
