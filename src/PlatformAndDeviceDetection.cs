/*
 * Gives static access to the running platform by returning Unity's Application.platform unchanged.
 */
using UnityEngine;


public class PlatformAndDeviceDetection : MonoBehaviour {

		public static RuntimePlatform GetCurrentPlatform() {
		return Application.platform;
	}
}
