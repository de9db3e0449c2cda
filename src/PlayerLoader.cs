/*
 * Builds a player GameObject in a fixed order: it instantiates the character prefab from
 * Resources, adds a stamina helper component, parents the object, configures its PlayerController
 * and renames it. Each step works on the object made by the first one. The prefab therefore needs
 * a PlayerController component, or InitPlayerController fails.
 */
using UnityEngine;

//Para la carga correcta de todos los feature de los players
public class PlayerLoader : MonoBehaviour {
	private const string CHARACTER_BASE_PLAYER_PATH = "Prefabs/Characters/";
	private const string PLAYER_DATA = "PlayerData";
	
	private const string CHARACTERS_BASE_PLAYER_DATA = "Prefabs/Characters/playerData/";
	private const string PLAYER_CONTROLLER_NAME = "PlayerController";

	private const string MODELS_PATH = "Prefabs/Characters/models/";
	
	private const string STAMINA_HELPER_NAME = "PlayerStaminaHelper";

	/// <summary>
	/// The incoming playerToLoad value is never read, because LoadBasePlayer overwrites it through
	/// its out parameter, so callers must use the returned object.
	/// </summary>
	public static GameObject LoadPlayer(GameObject playerToLoad, string playerName, TEAM playerTeam, int playerNumber, GameObject parentObject) {

		
		LoadBasePlayer(out playerToLoad, playerName);
		
		LoadStaminaHelper(playerToLoad);

		SetNewPlayerInCorrectHierarhcyOrder(playerToLoad, parentObject);

		InitPlayerController(playerToLoad, playerTeam, playerNumber);
		
		// Instantiate names the copy with a "(Clone)" suffix, and this resets it to the plain
		// character name.
		SetPlayerName(playerToLoad, playerName);
		
		return playerToLoad;
	}
	
	//Cargar el playerdat
	private static void LoadBasePlayer(out GameObject playerToLoad, string playerName) {
		
		// The resource path is the base folder plus the name, so a name of "Hero" loads
		// "Prefabs/Characters/Hero".
		playerToLoad = (GameObject)Instantiate((GameObject) Resources.Load(CHARACTER_BASE_PLAYER_PATH + playerName));


	}
	
	private static void InitPlayerController(GameObject playerToLoad, TEAM playerTeam, int playerNumber) {

		playerToLoad.GetComponent<PlayerController>().currentPlayerTeam = playerTeam;
		// This boundary is the same -0.5 for every loaded player, whatever its team or number.
		playerToLoad.GetComponent<PlayerController>().LEFT_WALL_MAX_X = -0.5f;
		playerToLoad.GetComponent<PlayerController>().playerNumber = playerNumber;
	}
	
	private static void SetPlayerName(GameObject playerToLoad, string playerName) {

		playerToLoad.name = playerName;
	}

	private static void LoadStaminaHelper(GameObject playerToLoad) {
		
		// The component is added by its class-name string, so renaming PlayerStaminaHelper also
		// requires changing STAMINA_HELPER_NAME.
		playerToLoad.AddComponent(STAMINA_HELPER_NAME);
	}

	private static void SetNewPlayerInCorrectHierarhcyOrder(GameObject playerToLoad, GameObject parentObject) {
		playerToLoad.transform.parent = parentObject.transform;
	}
}
