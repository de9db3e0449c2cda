/**
 * This class have all the english static terms to display
 * To change the language of the game , you have to change those string by the translated words
 */
public class ENG {
	// GamePaused menu
	public const string GAME_PAUSED_CONTINUE = "Resume";
	/// <summary>
	/// LocalizationHelper reads these constants by name, so each name is a key: renaming one breaks
	/// every LocalizeString call that passes the old name.
	/// </summary>
	public const string GAME_PAUSED_RESTART = "Restart";
	public const string GAME_PAUSED_SETTINGS = "Settings";
	public const string GAME_PAUSED_EXIT = "Exit";
	/// <summary>
	/// The pause menu and the main menu each have their own Tutorial constant with the same text,
	/// so changing one leaves the other as it is.
	/// </summary>
	public const string GAME_PAUSED_TUTORIAL = "Tutorial";
	public const string GAME_PAUSED_PAUSE = "Pause";
	
	// game
	public const string GAME_BUTTON_NORMAL = "MIDDLE";
	/// <summary>
	/// Constant names and visible text differ here: GAME_BUTTON_NORMAL shows MIDDLE and
	/// GAME_BUTTON_DOUBLE shows TWO SIDES. Find a label by its constant, not by its wording.
	/// </summary>
	public const string GAME_BUTTON_HIGH = "HIGH";
	public const string GAME_BUTTON_LOW = "LOW";
	public const string GAME_BUTTON_DOUBLE = "TWO SIDES";

	// tutorial
	public const string TUTORIAL_BUTTON_SKIP = "Skip";
	
	// main menu
	public const string MAIN_MENU_TITLE = "Main menu";
	/// <summary>
	/// MAIN_MENU_MATCH shows Game and both TOURNAMENT keys show Championship, another case where
	/// name and text differ.
	/// </summary>
	public const string MAIN_MENU_MATCH = "Game";
	public const string MAIN_MENU_TOURNAMENT = "Championship";
	public const string MAIN_MENU_TOURNAMENT_CONTINUE = "Continue Championship";
	public const string MAIN_MENU_TUTORIAL = "Tutorial";
	public const string MAIN_MENU_SETTINGS = "Settings";
	public const string MAIN_MENU_CREDITS = "Credits";

	
	//settings
	public const string SETTINGS_MENU_MUSIC_ON = "Music on";

	/// <summary>
	/// Each setting has one constant per state, so a toggle label is picked by choosing the
	/// constant; no text is built in this class.
	/// </summary>
	public const string SETTINGS_MENU_MUSIC_OFF = "Music off";
	
	public const string SETTINGS_MENU_SOUND_EFFECTS_OFF = "SFX off";
	
	public const string SETTINGS_MENU_SOUND_EFFECTS_ON = "SFX on";
	
	/// <summary>
	/// Language names are written in English here. ESK defines the same three keys with the names
	/// in Basque.
	/// </summary>
	public const string SETTINGS_MENU_SPANISH = "Spanish";
	
	public const string SETTINGS_MENU_ENGLISH = "English";
	
	public const string SETTINGS_MENU_BASQUE = "Basque";
	
	//SET_UP_GAME_SCENE
	public const string GAME_SET_UP_SINGLE_MODE = "Single";

	public const string GAME_SET_UP_COUPLE_MODE = "Doubles";
	
	public const string GAME_SET_UP_EASY = "Easy";
	
	public const string GAME_SET_UP_MEDIUM = "Normal";
	
	public const string GAME_SET_UP_HARD = "Hard";

	/// <summary>
	/// These point options are text only: the numbers 5, 10 and 22 sit inside strings, and there is
	/// no integer constant for them here.
	/// </summary>
	public const string GAME_SET_UP_FIVE = "5 points";
	
	public const string GAME_SET_UP_TEN = "10 points";
	
	public const string GAME_SET_UP_TEWNTYTWO = "22 points";
	
	//END_GAME_SCENE
	public const string RESULTS_SCENE_MENU = "Menu";
	
	public const string RESULTS_SCENE_RE_SELECTION = "Reselect";
	
	public const string RESULTS_SCENE_NEXT_GAME = "Next match";
	
	public const string RESULTS_SCENE_RESULT = "Result";
	
	public const string RESULTS_SCENE_SHARE = "Share";

	public const string RESULTS_SCENE_PLAY_AGAIN = "play again";
		
	//FRONTON
	public const string FRONTON_NAME_BILBAO = "Bilbao";
	
	/// <summary>
	/// Logroño keeps its ñ, so any font that shows these labels must include that character.
	/// </summary>
	public const string FRONTON_NAME_LOGRONO = "Logroño";
	
	public const string FRONTON_NAME_PAMPLONA = "Pamplona";
	
	public const string FRONTON_NAME_BARCELONA = "Barcelona";
	
	public const string FRONTON_NAME_SAN_SEBASTIAN = "San Sebastian";
	
	public const string FRONTON_NAME_BIARRITZ = "Biarritz";
	
	public const string FRONTON_NAME_VITORIA = "Vitoria";
	
	//PLAYER_SELECTION
	public const string PLAYER_SELECTION_SINGLE_YOU = "Your player";
	
	/// <summary>
	/// SINGLE_COUPLE holds Your Team, the doubles counterpart of PLAYER_SELECTION_SINGLE_YOU.
	/// </summary>
	public const string PLAYER_SELECTION_SINGLE_COUPLE = "Your Team";
	
	/// <summary>
	/// Fullback and Forward name the two positions. The texts from Strength to Technique name
	/// player attributes.
	/// </summary>
	public const string PLAYER_SELECTION_DEFENDER = "Fullback";
	
	public const string PLAYER_SELECTION_FORWARD = "Forward";
	
	public const string PLAYER_SELECTION_POWER = "Strength";
	
	public const string PLAYER_SELECTION_ENDURANCE = "Endurance";
	
	public const string PLAYER_SELECTION_SPEED = "Speed";
	
	public const string PLAYER_SELECTION_LEFT = "Left-handed";
	
	public const string PLAYER_SELECTION_RIGHT = "Right-handed";
	
	public const string PLAYER_SELECTION_YOUR_OPONENT = "Your opponent";
	
	public const string PLAYER_SELECTION_SKILL = "Technique";
	
	//TUTORIAL
	public const string TUTORIAL_TEXT_ONE = "Use the left stick to move your player in all directions";

	/// <summary>
	/// The tutorial steps are separate constants numbered ONE to FIVE; TutorialTextController reads
	/// step n as "TUTORIAL_TEXT_" + the NUMBERS member n.
	/// </summary>
	public const string TUTORIAL_TEXT_TWO = "Face the ball and as soon as the white circle illuminates, touch one button to hit the ball";

	public const string TUTORIAL_TEXT_THREE = "When you are about to hit, use the left stick to direct the ball";

	public const string TUTORIAL_TEXT_FOUR = "Try different hits touching these buttons";

	/// <summary>
	/// Good, Deflect and Miss sit inside one sentence, so they can't be used alone as separate
	/// labels.
	/// </summary>
	public const string TUTORIAL_TEXT_FIVE = "Pay attention to the colour of the circle while hitting the ball. Good, Deflect, Miss";

	// CHAMPIONSHIP
	public const string TOURNAMENT_FIRST_ROUND = "Round of 32";

	/// <summary>
	/// The five rounds follow a field of 32 halving each round: 32, 16, 8 in the quarter final, 4
	/// in the semifinal and 2 in the final, so FIRST through FIVE match those sizes.
	/// </summary>
	public const string TOURNAMENT_SECOND_ROUND = "Round of 16";
	
	public const string TOURNAMENT_THIRD_ROUND = "Quarter final";
	
	public const string TOURNAMENT_FOUR_ROUND = "Semifinal";
	
	public const string TOURNAMENT_FIVE_ROUND = "Final";
	
	/// <summary>
	/// Each TOURNAMENT_IN text names one of the seven courts in the FRONTON_NAME constants above,
	/// the same seven as the keys of the court atlas table.
	/// </summary>
	public const string TOURNAMENT_IN_BILBAO = "Fronton of Bilbao";

	public const string TOURNAMENT_IN_LOGRONO = "Fronton of Logrono";
	
	public const string TOURNAMENT_IN_PAMPLONA = "Fronton of Pamplona";

	public const string TOURNAMENT_IN_BARCELONA = "Fronton of Barcelona";

	public const string TOURNAMENT_IN_SANSEBASTIAN = "Fronton of San Sebastian";

	public const string TOURNAMENT_IN_BIARRITZ = "Fronton of Biarritz";

	public const string TOURNAMENT_IN_VITORIA = "Fronton of Vitoria";

	//LOADING SCREEN
	public const string TIP_1 = "It is more difficult to return the ball being near the court wall";

	/// <summary>
	/// TIP_1 to TIP_7 are separate constants; ChargeImageController picks one as "TIP_" + a number
	/// from 1 to 7, so the numbering has no gap.
	/// </summary>
	public const string TIP_2 = "The more tired your player is, the slower will move";
	
	public const string TIP_3 = "Hit the ball as aoon as you can";
	
	public const string TIP_4 = "While your player is in motion, scoring a good hit becomes more difficult";
	
	public const string TIP_5 = "Play high hits to challenge your opponent and score a two walled";
	
	public const string TIP_6 = "Best hits are scored with the dominant hand, so be aware of your player´s handedness";
	
	public const string TIP_7 = "Long distance hits are more likely to deflect";
	
	/// <summary>
	/// Ends with two dots, like the Basque LOADING_TEXT.
	/// </summary>
	public const string LOADING_TEXT = "Loading..";
}
