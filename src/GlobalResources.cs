/*
 * Central table of resource path strings. It holds atlas paths for the menu button sets in pressed
 * and unpressed form and a tutorial image prefab path. It also maps court and player enums to
 * their atlas and prefab paths.
 */
using System.Collections.Generic;

internal static class GlobalResources {
	/// <summary>
	/// Pressed and unpressed sets come in pairs with the same path shape, so switching a set
	/// between its two states changes only the atlas name.
	/// </summary>
	public const string PELOTA_COURT_SELECTION_MENU_BUTTONS_UNPRESSED =
		"Atlas/unselectedButtonsSelectionCourtMenuAtlas Data/unselectedButtonsSelectionCourtMenuAtlas";

	public const string PELOTA_COURT_SELECTION_MENU_BUTTONS_PRESSED =
		"Atlas/selectedButtonsSelectionCourtMenuAtlas Data/selectedButtonsSelectionCourtMenuAtlas";

	public const string PRINCIPAL_MENU_BUTTONS_PRESSED = "Atlas/PrincipalMenuButtonsSelected Data/PrincipalMenuButtonsSelected";

	public const string PRINCIPAL_MENU_BUTTONS_UNPRESSED = "Atlas/PrincipalMenuButtonsUnselected Data/PrincipalMenuButtonsUnselected";

	public const string SET_UP_MENU_2_BUTTONS_PRESSED = "Atlas/selectedButtonsSetUpMenu2 Data/selectedButtonsSetUpMenu2";

	public const string SET_UP_MENU_2_BUTTONS_UNPRESSED = "Atlas/unselectedButtonsSetUpMenu2 Data/unselectedButtonsSetUpMenu2";


	/// <summary>
	/// Unlike the atlas entries, this is a prefab path: folders followed by the asset name.
	/// </summary>
	public const string TUTORIAL_IMAGE = "Prefabs/menu/chargeImage";
	/// <summary>
	/// Reading a court that has no entry here throws KeyNotFoundException, so each FRONTON_NAMES
	/// member that is looked up needs a key. The dictionary is a mutable static field, so any code
	/// can change its entries at run time.
	/// </summary>
	public static Dictionary<FRONTON_NAMES, string> frontonAtlasPaths = new Dictionary<FRONTON_NAMES, string> {
		{FRONTON_NAMES.BARCELONA, "Atlas/frontonBarcelonaAtlas Data/frontonBarcelonaAtlas"},
		{FRONTON_NAMES.BIARRITZ, "Atlas/frontonBiarritzAtlas Data/frontonBiarritzAtlas"},
		{FRONTON_NAMES.BILBAO, "Atlas/frontonBilbaoAtlas Data/frontonBilbaoAtlas"},
		{FRONTON_NAMES.VITORIA, "Atlas/frontonVitoriaAtlas Data/frontonVitoriaAtlas"},
		{FRONTON_NAMES.LOGRONO, "Atlas/frontonLogronoAtlas Data/frontonLogronoAtlas"},
		{FRONTON_NAMES.PAMPLONA, "Atlas/frontonPamplonaAtlas Data/frontonpamplonaAtlas"},
		{FRONTON_NAMES.SANSEBASTIAN, "Atlas/frontonSanSebastianAtlas Data/frontonSanSebastianAtlas"}
	};
		
	/// <summary>
	/// The same lookup rule holds for players: each PLAYER_NAMES member that is looked up must be a
	/// key, and each value is a prefab path under Prefabs/Characters.
	/// </summary>
	public static Dictionary<PLAYER_NAMES, string> playerGameobjectPaths = new Dictionary<PLAYER_NAMES, string> {
		{PLAYER_NAMES.ALBISU,"Prefabs/Characters/Albisu"},
		{PLAYER_NAMES.BARRIOLA,"Prefabs/Characters/Barriola"},
		{PLAYER_NAMES.BENGOETXEA,"Prefabs/Characters/Bengoetxea"},
		{PLAYER_NAMES.BEROIZ,"Prefabs/Characters/Beroiz"},
		{PLAYER_NAMES.IRUJO,"Prefabs/Characters/Irujo"},
		{PLAYER_NAMES.JAUNARENA,"Prefabs/Characters/Jaunarena"},
		{PLAYER_NAMES.MERINO,"Prefabs/Characters/Merino"},
		{PLAYER_NAMES.OLAIZOLA,"Prefabs/Characters/Olaizola"},
		{PLAYER_NAMES.URRUTIKOETXEA,"Prefabs/Characters/Urrutikoetxea"},
		{PLAYER_NAMES.XALA, "Prefabs/Characters/Xala"}
	};
}
