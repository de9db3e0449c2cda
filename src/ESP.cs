/// <summary>
/// Holds the Spanish text for each on-screen label as a public string constant.
/// LocalizationHelper.LocalizeString reads a field of this class by its name through reflection
/// when Spanish is the selected language, so each identifier serves as the lookup key and its value
/// as the shown text.
/// </summary>
public class ESP
{
	//GAME
	public const string GAME_PAUSED_CONTINUE = "Continuar";
	/// <summary>
	/// Callers pass the field name, not the text, to LocalizeString. Renaming a constant breaks
	/// lookups that still use the old name, while editing only the value changes what is displayed.
	/// </summary>
	public const string GAME_PAUSED_RESTART = "Reiniciar";
	public const string GAME_PAUSED_SETTINGS = "Ajustes";
	public const string GAME_PAUSED_EXIT = "Salir";
	public const string GAME_PAUSED_PAUSE = "Pausa";
	public const string GAME_PAUSED_TUTORIAL = "Tutorial";
	/// <summary>
	/// Shot labels are upper case, unlike the other labels here, so the case is part of the stored
	/// text and is not applied by the lookup.
	/// </summary>
	public const string GAME_BUTTON_NORMAL = "MEDIO";
	public const string GAME_BUTTON_HIGH = "ALTO";
	public const string GAME_BUTTON_LOW = "BAJO";
	public const string GAME_BUTTON_DOUBLE = "DOS PAREDES";
	public const string TUTORIAL_BUTTON_SKIP = "Omitir";
	
	//MAIN MENU
	public const string MAIN_MENU_TITLE = "Menú principal";
	public const string MAIN_MENU_MATCH = "Partido";
	public const string MAIN_MENU_TOURNAMENT = "Campeonato";
	public const string MAIN_MENU_TOURNAMENT_CONTINUE = "Continuar Campeonato";
	public const string MAIN_MENU_TUTORIAL = "Tutorial";
	/// <summary>
	/// Same text as GAME_PAUSED_SETTINGS, but a separate key, so either can change without
	/// affecting the other.
	/// </summary>
	public const string MAIN_MENU_SETTINGS = "Ajustes";
	public const string MAIN_MENU_CREDITS = "Créditos";

	//SETTINGS MENU
	public const string SETTINGS_MENU_MUSIC_ON = "Música on";
	/// <summary>
	/// On and off states are separate keys, each a complete label, instead of one label combined
	/// with a state word.
	/// </summary>
	public const string SETTINGS_MENU_MUSIC_OFF = "Música Off";
	public const string SETTINGS_MENU_SOUND_EFFECTS_OFF = "Efectos de sonido off";
	public const string SETTINGS_MENU_SOUND_EFFECTS_ON = "Efectos de sonido on";
	/// <summary>
	/// Language names are written in Spanish, as they are shown while Spanish is selected.
	/// </summary>
	public const string SETTINGS_MENU_SPANISH = "Castellano";
	public const string SETTINGS_MENU_ENGLISH = "Inglés";
	public const string SETTINGS_MENU_BASQUE = "Euskera";

	//GAME SET UP
	public const string GAME_SET_UP_SINGLE_MODE = "Individual";
	public const string GAME_SET_UP_COUPLE_MODE = "Parejas";
	public const string GAME_SET_UP_EASY = "Fácil"; 
	public const string GAME_SET_UP_MEDIUM = "Medio";
	public const string GAME_SET_UP_HARD = "Dificil";
	/// <summary>
	/// Match lengths in points; the number in each text is the only difference between the three.
	/// </summary>
	public const string GAME_SET_UP_FIVE = "5 tantos";
	public const string GAME_SET_UP_TEN = "10 tantos";
	public const string GAME_SET_UP_TEWNTYTWO = "22 tantos";

	//RESULTS SCENE
	public const string RESULTS_SCENE_MENU = "Menú";
	public const string RESULTS_SCENE_RE_SELECTION = "Reselección";
	public const string RESULTS_SCENE_NEXT_GAME = "Siguiente partido";
	public const string RESULTS_SCENE_PLAY_AGAIN = "Volver a jugar";
	public const string RESULTS_SCENE_RESULT = "Resultado";
	public const string RESULTS_SCENE_SHARE = "Compartir";

	//FRONTON NAMES
	public const string FRONTON_NAME_BILBAO = "Bilbao";
	/// <summary>
	/// Plain city names; the TOURNAMENT_IN_ keys repeat the same cities with a venue prefix as
	/// full, separate strings.
	/// </summary>
	public const string FRONTON_NAME_LOGRONO = "Logroño";
	public const string FRONTON_NAME_PAMPLONA = "Pamplona";
	public const string FRONTON_NAME_BARCELONA = "Barcelona";
	public const string FRONTON_NAME_SAN_SEBASTIAN = "San Sebastián";
	public const string FRONTON_NAME_BIARRITZ = "Biarritz";
	public const string FRONTON_NAME_VITORIA = "Vitoria";

	//PLAYER SELECTION NAMES
	public const string PLAYER_SELECTION_SINGLE_YOU = "Tu pelotari";
	public const string PLAYER_SELECTION_SINGLE_COUPLE = "Tu equipo";
	public const string PLAYER_SELECTION_DEFENDER = "Zaguero";
	public const string PLAYER_SELECTION_FORWARD = "Delantero";
	public const string PLAYER_SELECTION_POWER = "Fuerza";
	public const string PLAYER_SELECTION_ENDURANCE = "Resistencia";
	public const string PLAYER_SELECTION_SPEED = "Velocidad";
	public const string PLAYER_SELECTION_LEFT = "Zurdo";
	public const string PLAYER_SELECTION_RIGHT = "Diestro";
	public const string PLAYER_SELECTION_YOUR_OPONENT = "Tu oponente";
	public const string PLAYER_SELECTION_SKILL = "Técnica"; 

	//TUTORIAL
	public const string TUTORIAL_TEXT_ONE = "Mueve tu pelotari con el stick izquierdo en todas direcciones";
	/// <summary>
	/// Five tutorial steps, ONE to FIVE, each a full sentence shown as is; no formatting
	/// placeholders appear in them.
	/// </summary>
	public const string TUTORIAL_TEXT_TWO = "Colócate frente a la pelota y cuando se ilumine el círculo blanco toca un botón de golpeo";
	public const string TUTORIAL_TEXT_THREE = "Durante la preparación del golpeo, puedes dirigir la pelota usando el stick izquierdo";
	public const string TUTORIAL_TEXT_FOUR = "prueba también a realizar otros golpes pulsando los siguientes botones";
	public const string TUTORIAL_TEXT_FIVE = "Presta mucha atención al color del círculo al lanzar la pelota. Bien, Desviado, Fallo";

	//TOURNAMENT
	public const string TOURNAMENT_FIRST_ROUND = "Dieciseisavos de final";
	/// <summary>
	/// Round keys run in play order, FIRST_ROUND through FIVE_ROUND, from the round of 32 to the
	/// final.
	/// </summary>
	public const string TOURNAMENT_SECOND_ROUND = "Octavos de final";
	public const string TOURNAMENT_THIRD_ROUND = "Cuartos de final";
	public const string TOURNAMENT_FOUR_ROUND = "Semifinal";
	public const string TOURNAMENT_FIVE_ROUND = "Final";
	public const string TOURNAMENT_IN_BILBAO = "Frontón de Bilbao";
	public const string TOURNAMENT_IN_LOGRONO = "Frontón de Logroño";
	public const string TOURNAMENT_IN_PAMPLONA = "Frontón de Pamplona";
	public const string TOURNAMENT_IN_BARCELONA = "Frontón de Barcelona";
	public const string TOURNAMENT_IN_SANSEBASTIAN = "Frontón de San Sebastián";
	public const string TOURNAMENT_IN_BIARRITZ = "Frontón de Biarritz";
	public const string TOURNAMENT_IN_VITORIA = "Frontón de Vitoria";

	//TIP TEXTS
	public const string TIP_1 = "Es más difícil devolver la pelota estando junto a la pared del frontón";
	/// <summary>
	/// Seven tips, TIP_1 to TIP_7, numbered without gaps, so a name built from any number 1 to 7
	/// finds a field here.
	/// </summary>
	public const string TIP_2 = "Cuanto más cansado esté tu pelotari, se moverá más lento";
	public const string TIP_3 = "Trata de comenzar a golpear tan pronto como puedas";
	public const string TIP_4 = "Estando en movimiento es más difícil hacer un buen golpeo";
	public const string TIP_5 = "Haz golpes altos para hacer retroceder a tu oponente e intenta marcar con un dos paredes";
	public const string TIP_6 = "Un golpeo es mejor si se hace con su mano dominante. Fíjate si tu pelotari es diestro o zurdo";
	public const string TIP_7 = "Es más fácil que un golpe se desvíe si se realiza a mucha distancia";

	//COMMON
	public const string LOADING_TEXT = "Cargando..";
}
