/*
 * Controls individual championship player selection. Start shows the first character whose
 * resource loads, and the selection buttons step forward through PlayerDataLoader or back by
 * calling DecreasePlayerIdValue twice first. ConfirmSelectedPlayer writes the pick to
 * GameLoaderData and loads ChampionshipScene. Each load searches for the next loadable character,
 * replaces the 3D preview and refreshes the name, position and hand labels and the four stat bars
 * from its PlayerData.
 */
using System;
using UnityEngine;

public class HUDIndividualPlayerChampionshipMenuController : MonoBehaviour
{
	#region enums
	private enum hands
	{
		DIESTRO, ZURDO
	}
	
	private enum positions
	{
		ZAGUERO, DELANTERO	
	}
	#endregion
	
	public GameObject screen;
	public tk2dTextMesh tittleText;
	public tk2dTextMesh playerNameTexMesh;
	public tk2dTextMesh PlayerHandTexmesh;
	public tk2dTextMesh PlayerPositionTexmesh;
	public tk2dSprite powerBarTk2dSprite;
	public tk2dSprite skillBarTk2dSprite;
	public tk2dSprite speedBarTk2dSprite;
	public tk2dSprite enduranceBarTk2dSprite;
	/// <summary>
	/// Index into PLAYER_NAMES. Start sets it to -1, so the first increment shows index 0.
	/// </summary>
	public int playerId;
	public GameObject player3D;
	
	private PLAYER_NAMES playerNames;
	private PlayerData characterStats;

	// Use this for initialization
	void Start () 
	{
		tittleText.text = LocalizationHelper.LocalizeString( "PLAYER_SELECTION_SINGLE_YOU" ).ToUpper ();
		tittleText.Commit();
		
		playerId = -1;
		
		PlayerDataLoader();
	}
	
	public void PlayerDataLoader()
	{
		// ObtainPlayerStats runs first, since the label and bar updates read characterStats.
		ObtainPlayerStats();
		ChangeTextPlayerNameLabel();
		ChangeTextPositionLabel();
		ChangePowerBarSprite();
		ChangeSkillBarSprite();
		ChangeSpeedBarSprite();
		ChangeEnduranceBarSprite();
		ChangeTextHandLabel();
		// Re-pins the preview's local x and z to the same values Change3DImage sets.
		player3D.transform.localPosition = new Vector3(-0.33f, player3D.transform.localPosition.y, -0.1565726f);
	}
	
	private void ObtainPlayerStats()
	{
		// Advances playerId, wrapping around, until the path looked up for that name loads. This
		// skips characters without a loadable resource.
		do
		{
			IncreasePlayerIdValue();
			
			String playerName = Enum.GetName(typeof(PLAYER_NAMES), playerId);
			
			playerNames = (PLAYER_NAMES)Enum.Parse(typeof(PLAYER_NAMES), playerName, true);
			
		} while( Resources.Load(GlobalResources.playerGameobjectPaths[playerNames]) == null );
		
		characterStats = Resources.Load(GlobalResources.playerGameobjectPaths[playerNames], typeof(PlayerData)) as PlayerData;
		Change3DImage();
	}

	private void Change3DImage()
	{
		// Borramos la player 3d que había anteriormente (si ya hemos instanciado alguna vez)
		Destroy (player3D.transform.gameObject);
		String playerName = Enum.GetName(typeof(PLAYER_NAMES), playerId);
		// Replaces the preview with Prefabs/MenuCharacters/ plus the enum name. The next line pins
		// its local x and z, keeping y.
		player3D = (GameObject) Instantiate(Resources.Load("Prefabs/MenuCharacters/"+playerName));
        player3D.transform.localPosition = new Vector3(-0.33f, player3D.transform.localPosition.y, -0.1565726f);
	}

	private void IncreasePlayerIdValue()
	{
		// Wraps to 0 after the last PLAYER_NAMES index.
		if(playerId.Equals(Enum.GetNames(typeof(PLAYER_NAMES)).Length -1))
		{
			playerId = 0;
		}
		else
		{
			playerId ++;
		}
	}
	
	private void ChangeTextPlayerNameLabel()
	{
		// The uppercased object name must equal a PLAYER_NAMES member exactly, since this
		// Enum.Parse is case-sensitive.
		playerNameTexMesh.text = PlayerNames.GetPlayerRealName((PLAYER_NAMES)Enum.Parse(typeof(PLAYER_NAMES), characterStats.gameObject.name.ToUpper()));
		playerNameTexMesh.Commit();
	}
	
	private void ChangeTextPositionLabel()
	{
		// Any position other than DEFENDER is shown as forward.
		if(characterStats.position.Equals(PLAYER_POSITION.DEFENDER))
		{
			PlayerPositionTexmesh.text = LocalizationHelper.LocalizeString("PLAYER_SELECTION_DEFENDER").ToUpper ();
		}
		else
		{
			PlayerPositionTexmesh.text = LocalizationHelper.LocalizeString("PLAYER_SELECTION_FORWARD").ToUpper ();
		}
		
		PlayerPositionTexmesh.Commit();
	}
	
	private void ChangePowerBarSprite()
	{
		// The stat value is used as the sprite id, so power 3 shows sprite 3. The other bars
		// follow the same rule.
		int posSprite = characterStats.power;
		
		powerBarTk2dSprite.SetSprite(posSprite);
	}

	private void ChangeSkillBarSprite()
	{
		int posSprite = characterStats.skill;
		
		skillBarTk2dSprite.SetSprite(posSprite);
	}

	private void ChangeSpeedBarSprite()
	{
		int posSprite = characterStats.speed;
		
		speedBarTk2dSprite.SetSprite(posSprite);
	}

	private void ChangeEnduranceBarSprite()
	{
		int posSprite = characterStats.endurance;
		
		enduranceBarTk2dSprite.SetSprite(posSprite);
	}
	
	private void ChangeTextHandLabel()
	{
		// Any hand other than LEFT_HANDED is shown as right.
		if(characterStats.hand.Equals(HAND.LEFT_HANDED))
		{
			PlayerHandTexmesh.text = LocalizationHelper.LocalizeString("PLAYER_SELECTION_LEFT").ToUpper ();
		}
		else
		{
			PlayerHandTexmesh.text = LocalizationHelper.LocalizeString("PLAYER_SELECTION_RIGHT").ToUpper ();
		}
		
		PlayerHandTexmesh.Commit();
	}
	
	/**
	 * Confirma el jugador seleccionado
	**/
	public void ConfirmSelectedPlayer()
	{
		String playerName = Enum.GetName(typeof(PLAYER_NAMES), playerId);
		
		// The blue first slot gets the pick and the other three player slots are cleared to empty
		// strings. The object is found by name and kept across the scene load by
		// DontDestroyOnLoad.
		GameObject gameObjectLoaderData = GameObject.Find("GameLoaderData").gameObject;
		gameObjectLoaderData.GetComponent<GameLoaderData>().bluePlayer = playerName;
		gameObjectLoaderData.GetComponent<GameLoaderData>().redPlayer = String.Empty;
		gameObjectLoaderData.GetComponent<GameLoaderData>().redSecondPlayer = String.Empty;
		gameObjectLoaderData.GetComponent<GameLoaderData>().blueSecondPlayer = String.Empty;
		gameObjectLoaderData.GetComponent<GameLoaderData>().gameMode = GAME_MODE.INDIVIDUAL;
		gameObjectLoaderData.GetComponent<GameLoaderData>().gameType = GAME_TYPE.TOURNAMENT;
		DontDestroyOnLoad(gameObjectLoaderData);
		
		// Adds an iTween fade overlay and runs CameraFadeFrom with amount 0.2 over one second,
		// then the scene load is requested.
		Fadeout();
		
		Application.LoadLevel("ChampionshipScene");
	}
	
	private void Fadeout()
	{
		iTween.CameraFadeAdd();
		iTween.CameraFadeFrom(0.2f, 1f);
	}

	public void DecreasePlayerIdValue()
	{
		// Wraps to the last index below 0. The minus button calls this twice before
		// PlayerDataLoader adds one, so playerId 4 goes to 3, then 2, and 3 is shown if it loads.
		if(playerId.Equals(0))
		{
			playerId = Enum.GetNames(typeof(PLAYER_NAMES)).Length -1;
		}
		else
		{
			playerId --;
		}
	}

	
}
