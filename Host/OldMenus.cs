// Stands in for a scene carrying the old in-game menus, which no scene of the flow loads ("oldGameMenus"):
// a GameController with the match status and the pause background, the pause button that slides in, the
// old pause menu (win/lose background, pause and restart buttons) and the end menu sliding in TryAgain and
// Menu. The old selection screen is Menus' "menuSeleccion".
using UnityEngine;

public static class OldMenus
{
	public static void Register() { StandIn.RegisterScene("oldGameMenus", OldGameMenus); }

	static void OldGameMenus()
	{
		GameObject controller = Obj("GameController", null, 0);
		controller.AddComponent<GameStatus>();
		controller.AddComponent<uiController>();
		Obj("PauseBackground", controller, 0).AddComponent<GUITexture>();
		GameObject gameplay = Obj("MenuGameplay", null, 0);
		gameplay.AddComponent<MenuGameplayScript>().PauseButton = Obj("PauseButton", gameplay, 900);
		GameObject pause = Obj("MenuPause", null, 0);
		pause.AddComponent<MenuPauseScript>();
		PauseMenuScript background = pause.AddComponent<PauseMenuScript>();
		background.backgrownd_win = Obj("BackgroundWin", pause, 0);
		background.backgrownd_lose = Obj("BackgroundLose", pause, 0);
		Obj("Pause", pause, 0).AddComponent<ButtonsMenuPause2Script>().MenuPause = pause;
		Obj("Restart", pause, 0).AddComponent<BotonRestartMenuPause>().MenuGameplay = gameplay;
		GameObject end = Obj("MenuFinalizar", null, 0);
		MenuFinalizarScript slide = end.AddComponent<MenuFinalizarScript>();
		slide.TryAgain = Obj("TryAgain", end, 1000);
		slide.MenuButton = Obj("Menu", end, -1000);
		slide.MenuButton.AddComponent<BotonMenuMenuFinalizar>();
	}

	static GameObject Obj(string name, GameObject parent, float y)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(0f, y, 0f);
		return go;
	}
}
