// Stands in for a scene carrying the old in-game menus, which no scene of the flow loads ("oldGameMenus"):
// a GameController with the match status and the pause background, the pause button that slides in, the
// old pause menu (win/lose background, pause and restart buttons) and the end menu sliding in TryAgain and
// Menu. The old selection screen is Menus' "menuSeleccion".
using UnityEngine;
using static Game;

public static class OldMenus
{
	public static void Register() { StandIn.RegisterScene("oldGameMenus", OldGameMenus); }

	static void OldGameMenus()
	{
		GameObject controller = Obj("GameController");
		controller.AddComponent<GameStatus>();
		controller.AddComponent<uiController>();
		Obj("PauseBackground", controller).AddComponent<GUITexture>();
		GameObject gameplay = Obj("MenuGameplay");
		gameplay.AddComponent<MenuGameplayScript>().PauseButton = Obj("PauseButton", gameplay, y: 900);
		GameObject pause = Obj("MenuPause");
		pause.AddComponent<MenuPauseScript>();
		PauseMenuScript background = pause.AddComponent<PauseMenuScript>();
		background.backgrownd_win = Obj("BackgroundWin", pause);
		background.backgrownd_lose = Obj("BackgroundLose", pause);
		Obj("Pause", pause).AddComponent<ButtonsMenuPause2Script>().MenuPause = pause;
		Obj("Restart", pause).AddComponent<BotonRestartMenuPause>().MenuGameplay = gameplay;
		GameObject end = Obj("MenuFinalizar");
		MenuFinalizarScript slide = end.AddComponent<MenuFinalizarScript>();
		slide.TryAgain = Obj("TryAgain", end, y: 1000);
		slide.MenuButton = Obj("Menu", end, y: -1000);
		slide.MenuButton.AddComponent<BotonMenuMenuFinalizar>();
	}
}
