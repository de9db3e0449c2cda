/*
 * Compile-time constants shared across the game: scene names for the splash, menu, player
 * selection, match and tournament screens, points-to-win limits, local XML file names for
 * tournament and settings data, resource paths for audio and loader prefabs, an advert feed
 * address, and a few counters. Because they are const, each use is copied into the calling code
 * when it is compiled rather than read at run time.
 */
using UnityEngine;

internal static class GlobalConstants
{
	/// <summary>
	/// Pi rounded to five decimals, so it is coarser than Mathf.PI.
	/// </summary>
	public const double Pi = 3.14159;
	public const int SpeedOfLight = 300000;
	
	public const string FIRST_SPLASH = "splashPulsar";
	public const string SECOND_SPLASH = "splash";
	public const string DALLARIA_SPLASH = "splashDallaRia";
	public const string TUTORIAL = "Tutorial";
	public const string FIRST_SCENE_TO_LOAD = "principalMenu";
	public const string SETTINGS_MENU = "SettingsMenu";
	public const string CREDITS = "Credits";
	public const string GAME_SET_UP_MENU = "gameSetUpMenu";
	public const string GAME_SET_UP_MENU2 = "gameSetUpMenu2";
	public const string SELECT_INDIVIDUAL_MACH = "selectIndividualPlayerMachMode";
	public const string SELECT_INDIVIDUAL_CHAMPIONSHIP = "selectIndividualPlayerChampionshipMode";
	public const string SELECT_COUPLE_MACH = "selectCouplePlayerMachMode";
	public const string SELECT_COUPLE_CHAMPIONSHIP = "selectCouplePlayerChampionshipMode";
	public const string GAME_SCENE = "SceneDynamic";
	public const string TOURNAMENT_SCENE = "ChampionshipScene";
	public const string SET_UP_FRONTON_SCENE = "setUpFronton";
	
	/// <summary>
	/// Match targets in ascending order: 5, 10 and 22, in step with the FIVE, TEN and TWENTY_TWO
	/// members of MAX_POINTS.
	/// </summary>
	public const int POINT_TO_WIN_MIN = 5;
	public const int POINT_TO_WIN_MEDIUM = 10;
	public const int POINT_TO_WIN_MAX = 22;
	public const string TOURNAMENT_DATA_PATH = "TournamentData.xml";
	public const string SETTINGS_DATA_PATH = "SettingsData.xml";
	
	public const string AUDIO_PREFAB_PATH = "Prefabs/Audio/Audio";
	public const string GAME_LOADER_DATA_PREFAB = "Prefabs/Data/GameLoaderData";
	
	public const string ADVERTS_XML_URL = "http://adverts.example/banners";
	
	public const string MENU_IN_GAME = "MenuInGame";

	public const string HUD = "HUD";
	public const string GAME_AUDIOS_PATH = "Audio";
	public const int GAME_SCENE_LEVEL = 2;
	public const int TOURNAMENT_GAMES = 5;
	public const int ISFIRSTGAME = 3;
}
