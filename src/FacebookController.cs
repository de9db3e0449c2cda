/*
 * Owns the Facebook SDK for the menus: starts it (FB.Init) when the object wakes, which the
 * share dialog's FB.Login and FB.API rely on, and logs the player in, or out when already in,
 * from the settings menu's Facebook button.
 */
using UnityEngine;

public class FacebookController : MonoBehaviour {

	void Awake ()
	{
		FB.Init(OnInitComplete);
	}

	private void OnInitComplete ()
	{
		Debug.Log("FB.Init completed, logged in: " + FB.IsLoggedIn);
	}

	public void LoginFacebook ()
	{
		if (FB.IsLoggedIn) {
			FB.Logout();
		} else {
			FB.Login("email,publish_actions", LoginCallback);
		}
	}

	void LoginCallback (FBResult result)
	{
		Debug.Log("FB.Login, logged in: " + FB.IsLoggedIn);
	}
}
