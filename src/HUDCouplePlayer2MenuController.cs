/*
 * Drives the second step of couple player selection, cycling through characters whose resource
 * loads and filtering them against the first pick.
 * HUDCouplePlayerMenuController.confirmFirstPlayerSelection seeds the first pick's id, position
 * and company and sets playerId to -1, then calls PlayerDataLoader. The selection buttons call
 * PlayerDataLoader to step forward, or DecreasePlayerIdValue twice and then PlayerDataLoader to
 * step back. PlayerDataLoader finds the next acceptable character, swaps the 3D preview and
 * refreshes the labels and stat bars. ConfirmSelectedPlayers stores both names in GameLoaderData
 * and loads the championship scene, while backTomFirstPlayerSelection hands control back to the
 * first step.
 */
using System;
using UnityEngine;

public class HUDCouplePlayer2MenuController : SelectPlayerGeneralHUDController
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
	public tk2dTextMesh PlayerPositionTexmesh;
	public tk2dTextMesh PlayerHandTexmesh;
	public tk2dSprite powerBarTk2dSprite;
	public tk2dSprite skillBarTk2dSprite;
	public tk2dSprite speedBarTk2dSprite;
	public tk2dSprite enduranceBarTk2dSprite;
	/// <summary>
	/// Index into PLAYER_NAMES of the shown character. The first step sets it to -1, so the first
	/// increment lands on 0.
	/// </summary>
	public int playerId;
	
	private float firstScreenSelectionPositionX;
	
	/// <summary>
	/// Id, position and company of the first pick, written by the first-step controller before
	/// PlayerDataLoader runs. They drive the filters in ObtainPlayerStats and
	/// IncreasePlayerIdValue.
	/// </summary>
	public int firstPlayerSelectionCharacterId;
	public PLAYER_POSITION firstPlayerPosition;
	public NextButtonCouplePlayerMenuScript nextButton;
	public BackButtonCouplePlayerMenuScript backButton;
	public COMPANY firstPlayerCompany;
	
	private PLAYER_NAMES playerNames;
	private PlayerData characterStats;
	/// <summary>
	/// Preview model currently shown. The two controllers pass the same instance back and forth, so
	/// whichever step takes over destroys it on its next Change3DImage.
	/// </summary>
	public GameObject player3D;
	
	public HUDCouplePlayerMenuController firstPlayerController;

	// Use this for initialization
	void Awake () 
	{
		tittleText.text = LocalizationHelper.LocalizeString( "PLAYER_SELECTION_SINGLE_COUPLE" ).ToUpper ();
		tittleText.Commit();
		firstScreenSelectionPositionX = screen.transform.localPosition.x;
	
	}
	
	/// <summary>
	/// ObtainPlayerStats must run first, because every label and bar update below reads
	/// characterStats.
	/// </summary>
	public void PlayerDataLoader()
	{
		ObtainPlayerStats();
		ChangeTextPlayerNameLabel();
		ChangeTextPositionLabel();
		ChangePowerBarSprite();
		ChangeSkillBarSprite();
		ChangeSpeedBarSprite();
		ChangeEnduranceBarSprite();
		ChangeTextHandLabel();
	}
	
	private void ObtainPlayerStats()
	{
		// The outer loop rejects candidates that share the first pick's position or belong to a
		// different company. The inner loop skips ids whose resource path does not load. Each pass
		// advances playerId, so a click moves to the next acceptable character, wrapping around.
		do
		{
			do
			{
				IncreasePlayerIdValue();
				
				String playerName = Enum.GetName(typeof(PLAYER_NAMES), playerId);
				
				playerNames = (PLAYER_NAMES)Enum.Parse(typeof(PLAYER_NAMES), playerName, true);
				
			} while( Resources.Load(GlobalResources.playerGameobjectPaths[playerNames]) == null );
			
			characterStats = Resources.Load(GlobalResources.playerGameobjectPaths[playerNames], typeof(PlayerData)) as PlayerData;
			
		}while( characterStats.position.Equals(firstPlayerPosition) || !characterStats.company.Equals(firstPlayerCompany)) ;
		
		Change3DImage();


	}
	
	private void Change3DImage()
	{
		// destroy the previous 3d player
		Destroy (player3D.transform.gameObject);
		String playerName = Enum.GetName(typeof(PLAYER_NAMES), playerId);
		// The preview prefab path is Prefabs/MenuCharacters/ plus the enum name. Its world x is
		// then pinned to -0.33, keeping y and z.
		player3D = (GameObject)Instantiate(Resources.Load("Prefabs/MenuCharacters/"+playerName));
		player3D.transform.position = new Vector3(-0.33f, player3D.transform.position.y, 
                                                    player3D.transform.position.z);
	}
	
	private void IncreasePlayerIdValue()
	{
		// Wraps from the last PLAYER_NAMES index to 0, then steps past the first pick's id.
		// Example with 6 names and first pick 0: playerId 5 becomes 0, then 1.
		if(playerId.Equals(Enum.GetNames(typeof(PLAYER_NAMES)).Length -1))
		{
			playerId = 0;
			dontShowFirstPlayerInSecondPlayerSelection();
		}
		else
		{
			playerId ++;
			dontShowFirstPlayerInSecondPlayerSelection();
		}
	}
	
	private void dontShowFirstPlayerInSecondPlayerSelection()
	{
		if(playerId.Equals(firstPlayerSelectionCharacterId))
		{
			if(playerId.Equals(Enum.GetNames(typeof(PLAYER_NAMES)).Length -1))
			{
				playerId = 0;
			}
			else
			{
				playerId ++;
			}
		}
	}
	
	private void ChangeTextPlayerNameLabel()
	{
		// The loaded asset's object name, uppercased, must match a PLAYER_NAMES member exactly.
		// This Enum.Parse is case-sensitive and throws ArgumentException otherwise.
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
		// The stat value is used directly as the sprite id, so power 3 shows sprite 3 of the bar's
		// collection. The other three bars work the same way.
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
	 * Confirm the selected player
	**/
	public void ConfirmSelectedPlayers()
	{
		// Both names come from ids via Enum.GetName: the first pick's stored id and the currently
		// shown one.
		String bluePlayerName = Enum.GetName(typeof(PLAYER_NAMES), firstPlayerSelectionCharacterId);
		String blueSecondPlayerName = Enum.GetName(typeof(PLAYER_NAMES), playerId);
		
		// GameLoaderData is found by object name and marked DontDestroyOnLoad, so the values
		// written here survive into ChampionshipScene.
		GameObject gameObjectLoaderData = GameObject.Find("GameLoaderData").gameObject;
		gameObjectLoaderData.GetComponent<GameLoaderData>().bluePlayer = bluePlayerName;
		gameObjectLoaderData.GetComponent<GameLoaderData>().blueSecondPlayer = blueSecondPlayerName;
		gameObjectLoaderData.GetComponent<GameLoaderData>().gameMode = GAME_MODE.COUPLE;
		gameObjectLoaderData.GetComponent<GameLoaderData>().gameType = GAME_TYPE.TOURNAMENT;
		DontDestroyOnLoad(gameObjectLoaderData);
		
		Fadeout();
		Application.LoadLevel("ChampionshipScene");
	}
	
	
	
	private void Fadeout()
	{
		iTween.CameraFadeAdd();
		iTween.CameraFadeFrom(0.2f, 1f);
	}

	public void setPlayerId(int value)
	{
		playerId = value;
	}
	
	public void backTomFirstPlayerSelection()
	{
		// Hands the preview model to the first controller, whose Change3DImage destroys it when it
		// reloads.
		firstPlayerController.player3D = player3D;
		player3D = null;
		
		// Decremented because PlayerDataLoader increments before loading. With playerId 4 this
		// goes to 3, and the loader shows 4 again, provided its resource loads.
		firstPlayerController.playerId --;
		firstPlayerController.PlayerDataLoader();
		// Slides the screen container back, then toggles both buttons' static state, which is IA
		// while this step is shown.
		MoveScreenToTheLeft(screen);
		
		nextButton.ChangeState ();
		backButton.ChangeState ();
	}

	/// <summary>
	/// Steps back one id with wraparound and skips the first pick's id. The minus button calls this
	/// twice before PlayerDataLoader, whose search adds one, so the net move is one step back. With
	/// no first pick in between, playerId 4 goes to 3, then 2, then 3 is shown.
	/// </summary>
	public void DecreasePlayerIdValue()
	{
		if(playerId.Equals(0))
		{
			playerId = Enum.GetNames(typeof(PLAYER_NAMES)).Length - 1;
			dontShowFirstPlayerInSecondPlayerSelectionMinus();
		}
		else
		{
			playerId --;
			dontShowFirstPlayerInSecondPlayerSelectionMinus();
		}
	}

	private void dontShowFirstPlayerInSecondPlayerSelectionMinus()
	{
		if(playerId.Equals(firstPlayerSelectionCharacterId))
		{
			if(playerId.Equals(0))
			{
				playerId = Enum.GetNames(typeof(PLAYER_NAMES)).Length - 1;
			}
			else
			{
				playerId --;
			}
		}
	}
	
}
