// Stands in for the "ChampionshipScene" scene asset: the objects the championship round step
// (ChampionshipSceneController) works with, its text meshes and its next-match button.
using UnityEngine;

public static class ChampionshipScene
{
	public static void Register()
	{
		StandIn.RegisterScene("ChampionshipScene", Build);
	}

	// ChampionshipMenu (ChampionshipSceneController)
	//   RoundLabel, FrontonLabel, OponentLabel (tk2dTextMesh)
	//   NEXT (tk2dButton) / NextLabel (tk2dTextMesh)
	static void Build()
	{
		GameObject menu = Game.Obj("ChampionshipMenu");
		ChampionshipSceneController controller = menu.AddComponent<ChampionshipSceneController>();
		controller.roundLabel = Label(menu, "RoundLabel");
		controller.frontonLabel = Label(menu, "FrontonLabel");
		controller.oponentLabel = Label(menu, "OponentLabel");

		GameObject next = Game.Obj("NEXT", menu);
		controller.nextButton = next.AddComponent<tk2dButton>();
		controller.nextButtonLabel = Label(next, "NextLabel");
	}

	static tk2dTextMesh Label(GameObject parent, string name)
	{
		return Game.Obj(name, parent).AddComponent<tk2dTextMesh>();
	}
}
