/*
 * On press, copies points to win, difficulty and game mode from the preparation menu into the
 * existing GameLoaderData object, marks it a simple match, keeps it across scene loads and lets
 * the controller load the player selection scene.
 */
using UnityEngine;

public class nextButtonPreparationMenu : tk2dButton
{
	public preparationMenuController controller;

	public void Click(tk2dButton button)
	{
		preparationMenuController menuController = GameObject.Find("preparationMenu").GetComponent<preparationMenuController>();

		GameObject gameLoader = GameObject.Find("GameLoaderData").gameObject;
		gameLoader.GetComponent<GameLoaderData>().pointsToWin = menuController.points;
		gameLoader.GetComponent<GameLoaderData>().iaType = menuController.iADificulty;
		gameLoader.GetComponent<GameLoaderData>().gameMode = (GAME_MODE)menuController.gameMode;
		gameLoader.GetComponent<GameLoaderData>().gameType = GAME_TYPE.SIMPLE_MATCH;
		// This must run before confirmSelection loads the next scene, or the copied settings would
		// be destroyed with this scene.
		DontDestroyOnLoad (gameLoader);

		controller.confirmSelection ();
	}

	void Start ()
	{
		base.Start();
		ButtonPressedEvent += Click;
	}

	// Update is called once per frame
	void Update ()
	{
		base.Update();
	}
}
