/*
 * Helpers shared by the menu buttons. ChangeSpriteColour toggles a button between its pressed and
 * released look: a sprite named with "Rojo" (red) turns to its "Negro" (black) twin and back in
 * the same atlas, and a sprite from one of GlobalResources' pressed/unpressed atlas pairs moves to
 * the same-named sprite of the other atlas. LoadFont gives the font data of a font name, named as
 * tk2d names font data (name + "data"), which the menus compare to know which font a label wears.
 */
using UnityEngine;

public static class MenuHelper {

	private const string RED = "Rojo";
	private const string BLACK = "Negro";

	private static readonly string[,] PRESSED_ATLASES = {
		{GlobalResources.PRINCIPAL_MENU_BUTTONS_UNPRESSED, GlobalResources.PRINCIPAL_MENU_BUTTONS_PRESSED},
		{GlobalResources.PELOTA_COURT_SELECTION_MENU_BUTTONS_UNPRESSED, GlobalResources.PELOTA_COURT_SELECTION_MENU_BUTTONS_PRESSED},
		{GlobalResources.SET_UP_MENU_2_BUTTONS_UNPRESSED, GlobalResources.SET_UP_MENU_2_BUTTONS_PRESSED}
	};

	public static void ChangeSpriteColour(tk2dSprite sprite) {
		string spriteName = sprite.CurrentSprite.name;
		if (spriteName.Contains(RED)) {
			sprite.SetSprite(spriteName.Replace(RED, BLACK));
			return;
		}
		if (spriteName.Contains(BLACK)) {
			sprite.SetSprite(spriteName.Replace(BLACK, RED));
			return;
		}
		for (int pair = 0; pair < PRESSED_ATLASES.GetLength(0); pair++) {
			for (int state = 0; state < 2; state++) {
				tk2dSpriteCollectionData atlas = LoadAtlas(PRESSED_ATLASES[pair, state]);
				if (atlas != null && atlas == sprite.Collection) {
					sprite.SetSprite(LoadAtlas(PRESSED_ATLASES[pair, 1 - state]), spriteName);
					return;
				}
			}
		}
	}

	public static tk2dFontData LoadFont(string name) {
		tk2dFontData font = new tk2dFontData();
		font.name = name + "data";
		return font;
	}

	private static tk2dSpriteCollectionData LoadAtlas(string path) {
		return Resources.Load(path, typeof(tk2dSpriteCollectionData)) as tk2dSpriteCollectionData;
	}
}
