// Stands in for the four player selection scenes: a sliding screen with one panel per pick, its
// browse buttons, swipe detectors, next and back, wired as the scenes' inspector data wires them.
using System;
using System.Collections.Generic;
using UnityEngine;
using static Game;

public static partial class Menus
{
	/// <summary>
	/// Field names set on each panel's HUD controller, matched by index t to the label suffixes
	/// Title, Name, Hand and Position, so panel Player2 gets "tittleText" pointing at its label
	/// "Player2Title".
	/// </summary>
	static readonly string[] HudTexts = { "tittleText", "playerNameTexMesh", "PlayerHandTexmesh", "PlayerPositionTexmesh" };
	/// <summary>
	/// Bar fields matched by index to Power, Skill, Speed and Endurance; each bar sprite starts on
	/// "bar0" from Bars.
	/// </summary>
	static readonly string[] HudBars = { "powerBarTk2dSprite", "skillBarTk2dSprite", "speedBarTk2dSprite", "enduranceBarTk2dSprite" };

	/// <summary>
	/// Each scene passes one HUD type and one swipe type per panel, and two browse types per panel,
	/// Next before Previous, so browse must be twice as long as huds.
	/// </summary>
	static void RegisterSelections()
	{
		// Individual match: two panels, four browse scripts.
		StandIn.RegisterScene("selectIndividualPlayerMachMode", () => Selection("SelectionIndividualPlayerMenu",
			new[] { typeof(HUDIndividualPlayerMenuController), typeof(HUDIndividualPlayer2MenuController) },
			typeof(NextButtonIndividualPlayerMenuScript), typeof(BackButtonIndividualPlayerMenuScript),
			new[] { typeof(PlayerSelectionIndividualPlayerMenuScript), typeof(PlayerSelectionminusIndividualPlayerMenuScript),
				typeof(Player2SelectionIndividualPlayerMenuScript), typeof(Player2SelectionMinusIndividualPlayerMenuScript) },
			new[] { typeof(TouchDetectionHUD1IndividualMach), typeof(TouchDetectionHUD2IndividualMach) }));
		// Couple match: four panels, eight browse scripts, four swipe detectors.
		StandIn.RegisterScene("selectCouplePlayerMachMode", () => Selection("SelectionCouplePlayerMachMenu",
			new[] { typeof(HUDCouplePlayerMachMenuController), typeof(HUDCouplePlayerMach2MenuController),
				typeof(HUDCouplePlayerMach3MenuController), typeof(HUDCouplePlayerMach4MenuController) },
			typeof(NextButtonCouplePlayerMachMenuScript), typeof(BackButtonCouplePlayerMachMenuScript),
			new[] { typeof(PlayerSelectionCouplePlayerMachMenuScript), typeof(PlayerSelectionMinusCouplePlayerMachMenuScript),
				typeof(Player2SelectionCouplePlayerMachMenuScript), typeof(Player2SelectionMinusCouplePlayerMachMenuScript),
				typeof(Player3SelectionCouplePlayerMachMenuScript), typeof(Player3SelectionMinusCouplePlayerMachMenuScript),
				typeof(Player4SelectionCouplePlayerMachMenuScript), typeof(Player4SelectionMinusCouplePlayerMachMenuScript) },
			new[] { typeof(TouchDetectionHUD1CoupleMachMenu), typeof(TouchDetectionHUD2coupleMachMenu),
				typeof(TouchDetectionHUD3CoupleMachMenu), typeof(TouchDeetectionHUD4CoupleMachMenu) }));
		// Individual championship: a single panel with one Next1/Previous1 pair.
		StandIn.RegisterScene("selectIndividualPlayerChampionshipMode", () => Selection("SelectionIndividualChampionshipPlayerMenu",
			new[] { typeof(HUDIndividualPlayerChampionshipMenuController) },
			typeof(NextButtonIndividualPlayerChampionshipMenuScript), typeof(BackButtonIndividualPlayerChampionshipMenuScript),
			new[] { typeof(PlayerSelectionIndividualPlayerChampionshipMenuScript), typeof(PlayerSelectionMinusIndividualPlayerChampionshipMenuScript) },
			new[] { typeof(TouchDetectionIndividualChampionship) }));
		// Couple championship: two panels, laid out like the individual match.
		StandIn.RegisterScene("selectCouplePlayerChampionshipMode", () => Selection("SelectionPlayerCoupleChampionshipMenu",
			new[] { typeof(HUDCouplePlayerMenuController), typeof(HUDCouplePlayer2MenuController) },
			typeof(NextButtonCouplePlayerMenuScript), typeof(BackButtonCouplePlayerMenuScript),
			new[] { typeof(PlayerSelectionCouplePlayerMenuScript), typeof(PlayerSelectionMinusCouplePlayerMenuScript),
				typeof(Player2SelectionCouplePlayerMenuScript), typeof(Player2SelectionMinusCouplePlayerMenuScript) },
			new[] { typeof(TouchDetectionHUD1CoupleChampion), typeof(TouchDetectionHUD2CoupleChampion) }));
	}

	// root holds "screen", whose panels Player1..n (one HUD controller and swipe detector each, 2391.7
	// apart as the controllers slide them) show the name, hand, position, stat bars and title; the first
	// panel's placeholder model "player3D"; buttons Next, Back and NextN/PreviousN per panel; the stat
	// captions. Player models come from Prefabs/MenuCharacters.
	static void Selection(string rootName, Type[] huds, Type next, Type back, Type[] browse, Type[] swipes)
	{
		GameObject root = Obj(rootName);
		GameObject screen = Obj("screen", root);
		List<Component> parts = new List<Component>();
		for (int i = 0; i < huds.Length; i++)
		{
			// For i = 2 this is Player3 at 4783.4, and its browse buttons below take browse[4] and
			// browse[5].
			GameObject panel = Obj("Player" + (i + 1), screen, 2391.7f * i);
			Component hud = panel.AddComponent(huds[i]);
			// Every HUD gets the same screen object, not its own panel.
			Set(hud, "screen", screen);
			for (int t = 0; t < HudTexts.Length; t++)
				Set(hud, HudTexts[t], Label(panel, panel.name + new[] { "Title", "Name", "Hand", "Position" }[t]));
			for (int b = 0; b < HudBars.Length; b++)
				Set(hud, HudBars[b], Sprite(Obj(panel.name + new[] { "Power", "Skill", "Speed", "Endurance" }[b], panel), "bar0", Bars));
			parts.Add(hud);
			// swipes and browse are indexed by the panel number, so an array shorter than huds
			// stops the build with an index exception here.
			parts.Add(panel.AddComponent(swipes[i]));
			parts.Add(Button(browse[2 * i], root, "Next" + (i + 1)));
			parts.Add(Button(browse[2 * i + 1], root, "Previous" + (i + 1)));
		}
		// parts[0] is always the first panel's HUD, because each loop pass adds the HUD first; the
		// model is created without a parent, outside screen.
		Set(parts[0], "player3D", Obj("player3D"));
		parts.Add(Button(next, root, "Next"));
		parts.Add(Button(back, root, "Back"));
		// Link runs only once every HUD, detector and button exists, with Next and Back last in
		// the list.
		Link(parts);

		// The captions are children of root rather than screen, and there is one set for the scene
		// whatever the panel count.
		TextControllerSelectionMenu captions = Obj("StatCaptions", root).AddComponent<TextControllerSelectionMenu>();
		foreach (string caption in new[] { "enduranceLabel", "powerLabel", "skillLabel", "speedLabel" })
			Set(captions, caption, Label(captions.gameObject, caption));
	}
}
