/**
 * This class contains all the nomenclature in basque for the game, the names of the frontons
 */
public class ESK {
	
	//game paused
	public const string GAME_PAUSED_CONTINUE = "Jarraitu";

	/// <summary>
	/// Every constant here shares its name with one in ENG. The two classes can stand in for each
	/// other only while both define the same set of names, so a name added to one must be added to
	/// the other.
	/// </summary>
	public const string GAME_PAUSED_RESTART = "Berriro hasi";

	public const string GAME_PAUSED_SETTINGS = "Ajusteak";

	public const string GAME_PAUSED_EXIT = "Irten";

	/// <summary>
	/// PAUSE comes before TUTORIAL here, the reverse of ENG. This has no effect, since constants
	/// are read by name.
	/// </summary>
	public const string GAME_PAUSED_PAUSE = "Etenaldi";

	public const string GAME_PAUSED_TUTORIAL = "Tutoriala";	
	
	//game
	public const string GAME_BUTTON_NORMAL = "ERDIA";
	
	/// <summary>
	/// The button labels are upper case as in ENG. The Basque words pair with the English ones by
	/// constant name, not by literal meaning.
	/// </summary>
	public const string GAME_BUTTON_HIGH = "ATZERA";
	
	public const string GAME_BUTTON_LOW = "BAXUA";
	
	public const string GAME_BUTTON_DOUBLE = "HORMABIKOA";

	//tutorial
	public const string TUTORIAL_BUTTON_SKIP = "Aurrera";
	
	//main menu
	public const string MAIN_MENU_TITLE = "Menu nagusia";
	
	/// <summary>
	/// As in ENG, the pause menu and the main menu each have their own constant for settings and
	/// for tutorial, with the same text in both.
	/// </summary>
	public const string MAIN_MENU_MATCH = "Partida";
	
	public const string MAIN_MENU_TOURNAMENT = "Txapelketa";

	public const string MAIN_MENU_TOURNAMENT_CONTINUE = "Txapelketa Jarraitu";
	
	public const string MAIN_MENU_TUTORIAL = "Tutoriala";
	
	public const string MAIN_MENU_SETTINGS = "Ajusteak";
	
	public const string MAIN_MENU_CREDITS = "Kredituak";
	
	//settings
	public const string SETTINGS_MENU_MUSIC_ON = "Musika on";
	
	/// <summary>
	/// The on and off state words are kept as in ENG, and only the word before them is translated.
	/// </summary>
	public const string SETTINGS_MENU_MUSIC_OFF = "Musika off";
	
	public const string SETTINGS_MENU_SOUND_EFFECTS_OFF = "Soinu efektuak off";
	
	public const string SETTINGS_MENU_SOUND_EFFECTS_ON = "Soinu efektuak on";
	
	/// <summary>
	/// Language names are given in Basque here, so the same setting shows different words depending
	/// on which class supplies the text.
	/// </summary>
	public const string SETTINGS_MENU_SPANISH = "Gaztelania";
	
	public const string SETTINGS_MENU_ENGLISH = "Ingelesa";
	
	public const string SETTINGS_MENU_BASQUE = "Euskera";
	
	//SET_UP_GAME_SCENE
	public const string GAME_SET_UP_SINGLE_MODE = "Banaka";
	
	public const string GAME_SET_UP_COUPLE_MODE = "Bikoteka";
	
	public const string GAME_SET_UP_EASY = "Erraza";
	
	public const string GAME_SET_UP_MEDIUM = "Arrunta";
	
	public const string GAME_SET_UP_HARD = "Zaila";
	
	/// <summary>
	/// The point options use tanto for points and keep the digits 5, 10 and 22 from ENG.
	/// </summary>
	public const string GAME_SET_UP_FIVE = "5 tanto";
	
	public const string GAME_SET_UP_TEN = "10 tanto";
	
	public const string GAME_SET_UP_TEWNTYTWO = "22 tanto";
	
	//END_GAME_SCENE
	public const string RESULTS_SCENE_MENU = "Menua";
	
	public const string RESULTS_SCENE_RE_SELECTION = "Berriro hautatu";
	
	public const string RESULTS_SCENE_NEXT_GAME = "Hurrengo partida";
	
	public const string RESULTS_SCENE_RESULT = "Emaitza";
	
	public const string RESULTS_SCENE_SHARE = "Elkarbanatu";

	public const string RESULTS_SCENE_PLAY_AGAIN = "Berriro jolastu";
	
	//FRONTON
	public const string FRONTON_NAME_BILBAO = "Bilbo";
	
	/// <summary>
	/// Logroño and Biarritz are spelled as in ENG, while the other five courts take their Basque
	/// names, such as Donostia for San Sebastian.
	/// </summary>
	public const string FRONTON_NAME_LOGRONO = "Logroño";
	
	public const string FRONTON_NAME_PAMPLONA = "Iruñea";
	
	public const string FRONTON_NAME_BARCELONA = "Bartzelona";
	
	public const string FRONTON_NAME_SAN_SEBASTIAN = "Donostia";
	
	public const string FRONTON_NAME_BIARRITZ = "Biarritz";
	
	public const string FRONTON_NAME_VITORIA = "Gasteiz";
	
	//PLAYER_SELECTION
	public const string PLAYER_SELECTION_SINGLE_YOU = "Zure pilotaria";
	
	public const string PLAYER_SELECTION_SINGLE_COUPLE = "Zure taldea";
	
	public const string PLAYER_SELECTION_DEFENDER = "Atzelari";
	
	public const string PLAYER_SELECTION_FORWARD = "Aurrelari";
	
	public const string PLAYER_SELECTION_POWER = "Indarra";
	
	public const string PLAYER_SELECTION_ENDURANCE = "Erresistentzia";
	
	public const string PLAYER_SELECTION_SPEED = "Abiadura";
	
	public const string PLAYER_SELECTION_LEFT = "Ezkerti";
	
	public const string PLAYER_SELECTION_RIGHT = "Eskuin";
	
	public const string PLAYER_SELECTION_YOUR_OPONENT = "Zure aurkaria";
	
	public const string PLAYER_SELECTION_SKILL = "Teknika";
	
	//TUTORIAL
	public const string TUTORIAL_TEXT_ONE = "Ezkerreko stick-az baliatuz, mugitu zure pilotaria norabide guztietan";

	/// <summary>
	/// The tutorial steps keep ENG's order, ONE to FIVE, with one sentence per step.
	/// </summary>
	public const string TUTORIAL_TEXT_TWO = "Pilota aurrean kokatu eta zirkulu zuria argiztatzen denean botoi bat sakatu jotzeko";

	public const string TUTORIAL_TEXT_THREE = "Jotzeko prestatzen ari zarela, ezkerreko stick-a erabiliz gida dezakezu pilota";

	public const string TUTORIAL_TEXT_FOUR = "Beste kolpe batzuk ere eman ditzakezu keinuen bitartez";

	/// <summary>
	/// As in ENG, the three hit results close one sentence rather than being separate constants.
	/// </summary>
	public const string TUTORIAL_TEXT_FIVE = "Pilota jotzean adi egon zirkuluaren kolorearekin. Ongi, erdizka, gaizki";

	// CHAMPIONSHIP
	public const string TOURNAMENT_FIRST_ROUND = "Final-hamaseirenak";
	
	/// <summary>
	/// The round names follow the same five field sizes as ENG, from 32 down to the final.
	/// </summary>
	public const string TOURNAMENT_SECOND_ROUND = "Final-zortzirenak";
	
	public const string TOURNAMENT_THIRD_ROUND = "Final-laurdenak";
	
	public const string TOURNAMENT_FOUR_ROUND = "Finalerdia";
	
	public const string TOURNAMENT_FIVE_ROUND = "Finala";
	
	/// <summary>
	/// Each court text adds a Basque suffix to the city name, so these are whole strings and are
	/// not built from the FRONTON_NAME constants.
	/// </summary>
	public const string TOURNAMENT_IN_BILBAO = "Bilboko frontoia";
	
	public const string TOURNAMENT_IN_LOGRONO = "Logroñoko frontoia";
	
	public const string TOURNAMENT_IN_PAMPLONA = "Iruñeako frontoia";
	
	public const string TOURNAMENT_IN_BARCELONA = "Bartzelonako frontoia";
	
	public const string TOURNAMENT_IN_SANSEBASTIAN = "Donostiko frontoia";
	
	public const string TOURNAMENT_IN_BIARRITZ = "Biarritzeko frontoia";
	
	public const string TOURNAMENT_IN_VITORIA = "Gasteizko frontoia";
	
	//LOADING SCREEN
	public const string TIP_1 = "Frontoiaren ondoan egonik zailagoa da pilota itzultzea";

	/// <summary>
	/// Both classes have seven tips keyed TIP_1 to TIP_7, so one tip number gives the same advice
	/// in either language as long as the pairs stay in step.
	/// </summary>
	public const string TIP_2 = "Zure pilotari zenbat eta nekatuagoa egon, orduan eta motelago ibiliko da";

	public const string TIP_3 = "Ahal bezain azkar jo pilota";
	
	public const string TIP_4 = "Zailagoa da ondo jotzea mugitzen ari zarela";
	
	public const string TIP_5 = "Pilota goitik bota zure zurkaria atzera joaten behartzeko eta bi hormak bota tantoa egiteko";
	
	public const string TIP_6 = "Pilota hobeto joko duzu zure esku onarekin. Begira ezazu ea zure pilotaria ezkerti edo eskuina den";
	
	public const string TIP_7 = "Aurreko hormatik urrun bazaude, errazagoa da pilota desbideratzea";
	
	/// <summary>
	/// Ends with two dots, as ENG's LOADING_TEXT does.
	/// </summary>
	public const string LOADING_TEXT = "Kargatzen..";

}
