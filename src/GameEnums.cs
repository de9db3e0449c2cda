/*
 * Declares the game's shared enums: ball, hit, game, camera and player states, teams, languages,
 * AI levels, match and tournament kinds, fronton names, sound effects and banner slots. A member
 * with no explicit value takes its position as its value, so any code that casts these enums to
 * int depends on declaration order. Reordering members, or inserting one, shifts the value of
 * every member after it.
 */
using UnityEngine;
public enum HIT_POSITION
{
	FRONT,
	REAR
}
public enum HIT_TYPE
{
	HIGH=0,
	LOW,
	NORMAL,
	TWO_SIDES,
	GAP
}
public enum BALL_STATE:int
{
	/// <summary>
	/// INVALID is zero, so a BALL_STATE field that has never been set reads as INVALID.
	/// </summary>
	INVALID=0,
	FLIGHT_TO_FRONTIS,
	FLIGHT_TO_PLAYER,
	WAITING_FOR_SERVICE,
	// No code sets STILL or DEAD, so the tests that exclude them always pass.
	STILL,
	DEAD

}
public enum XY_POSITION
{
	LEFT,
	RIGHT,
	UP,
	DOWN,
	MIDDLE
}
public enum TEAM
{
	BLUE,
	RED
}
public enum LANGUGE
{
	SPANISH,
	ENGLISH,
	BASQUE
}
public enum PLAYER_MOVEMENT_DIRECTION
{
	FORWARD,
	BACKWARD,
	LEFT,
	RIGHT 
}

public enum GAME_STATE:int
{
	INTRO=0,
	STARTED,
	ENDED,
	TOURNAMENT_END
}
public enum CAMERA_STATE:int
{
	PLAYING,
	CELEBRATING,
	DISABLED
	
}
public enum ACCURACY:int
{
	HIGH,
	NORMAL,
	LOW
}

public enum PLAYER_NAMES:int
{
	ALBISU,
	BARRIOLA,
	BENGOETXEA,
	BEROIZ,
	IRUJO,
	JAUNARENA,
	MERINO,
	OLAIZOLA,
	URRUTIKOETXEA,
	XALA
}

public enum PLAYER_POSITION:int
{
	FORWARD,
	DEFENDER
}

public enum PLAYER_DIRECTION:int
{
	LEFT,
	RIGHT,
	FORWARD,
	BACKWARD,
	STAY
}

public enum PLAYER_STATE:int
{
	PLAYING,
	CELEBRATING
}

public enum PLAYER_PLAY_MODE:int
{
	DEFENSE,
	ATTACK,
	KICK_OFF
}
public enum HAND:int
{
	LEFT_HANDED,
	RIGHT_HANDED
}
public enum IA_TYPES:int
{
	EASY,
	MEDIUM,
	HARD
}
public enum GAME_TYPE:int
{
	SIMPLE_MATCH,
	TOURNAMENT

}
public enum GAME_MODE:int
{
	INDIVIDUAL,
	COUPLE
}

public enum TOURNAMENT_TYPE
{
	SINGLE,
	DOUBLES
}
public enum MAX_POINTS
{
	FIVE,
	TEN,
	TWENTY_TWO
}

public enum SELECT_PLAYER_STATE
{
	PLAYER,
	PLAYER2,
	IA1,
	IA2
}

public enum FRONTON_NAMES
{
	BIARRITZ,
	BILBAO,
	VITORIA,
	PAMPLONA,
	LOGRONO,
	SANSEBASTIAN,
	BARCELONA
}

public enum NUMBERS
{
	/// <summary>
	/// Starts at one, so each member's int value matches its name; for example, SEVEN is 7.
	/// </summary>
	ONE=1,
	TWO,
	THREE,
	FOUR,
	FIVE,
	SIX,
	SEVEN
}

public enum AUDIOS:int
{
	APLAUSOS1,
	APLAUSOS2,
	BOTE1,
	BOTE2,
	CHAPA1,
	CHAPA2,
	COLCHONETA1,
	COLCHONETA2,
	FRONTIS1,
	FRONTIS2,
	FRONTIS3,
	MADERA,
	MANO1,
	MANO2,
	MUSICAINTRO,
	PUBLICO1,
	PUBLICO2,
	ZAPATILLAS1,
	ZAPATILLAS2,
}

public enum COMPANY:int
{
	ASPE,
	ASEGARCE
}

public enum BANNER_KEYS:int
{
	TOP_BANNER,
	BOTTOM_BANNER,
	LEFT_BANNER
}
