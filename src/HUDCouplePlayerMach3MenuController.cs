/*
 * Drives the first opponent screen, which offers any character whose resource loads except the two
 * ids chosen for the player's side. Each PlayerDataLoader call advances playerId past those ids
 * and loads the PlayerData. It then swaps the 3D preview, passing it with TEAM.RED to
 * ChangeTshirt.Change, and refreshes the labels and stat bars. Confirming gives the fourth-screen
 * controller the model, this id and this character's company and position, which shape its partner
 * search. Going back hands the model to the second-player controller and rewinds its id.
 */
using UnityEngine;

public class HUDCouplePlayerMach3MenuController : SelectPlayerGeneralHUDController
{
    public const float amntToMove = 2050.8f;
    public HUDCouplePlayerMach4MenuController fourdPlayerController; 
    /// <summary>
    /// This field and secondPlayerSelection are the ids this picker skips. secondPlayerSelection is
    /// filled in by the second-player controller when it confirms.
    /// </summary>
    public int firstPlayerSelection;
    public int secondPlayerSelection;
    public GameObject screen;
    public NextButtonCouplePlayerMachMenuScript nextButton;
    public BackButtonCouplePlayerMachMenuScript backButton;
    
    
    private float secondScreenSelectionPositionX = -323f;
    public tk2dTextMesh tittleText;
    public tk2dTextMesh playerNameTexMesh;
    public tk2dTextMesh PlayerHandTexmesh;
    public tk2dTextMesh PlayerPositionTexmesh;

    public tk2dSprite powerBarTk2dSprite;
    public tk2dSprite skillBarTk2dSprite;
    public tk2dSprite speedBarTk2dSprite;
    public tk2dSprite enduranceBarTk2dSprite;
    
    
    public int playerId;
    
    private PLAYER_NAMES playerNames;
    private PlayerData characterStats;
    
    public GameObject player3D;
    public HUDCouplePlayerMach2MenuController secondPlayerController;
    // Use this for initialization
	void Start () {
        tittleText.text = LocalizationHelper.LocalizeString("PLAYER_SELECTION_YOUR_OPONENT").ToUpper();
        tittleText.Commit();
        // -1 makes the first advance land on 0 before the exclusions are applied.
        playerId = -1;
	}
	
    public void PlayerDataLoader(){
        
        // Runs first because every label and bar below reads the characterStats it sets.
        ObtainPlayerStats();
        ChangeTextPlayerNameLabel();
        ChangeTextPositionLabel();
        ChangePowerBarSprite();
        ChangeSkillBarSprite();
        ChangeSpeedBarSprite();
        ChangeEnduranceBarSprite();
        ChangeTextHandLabel();
    }
    
    
    //accede al prefab del jugador indicado en playerId y obtiene sus caracteristicas en un PlayerData
    private void ObtainPlayerStats()
    {
        // Unlike the partner screens, there is no position or company filter. The loop only skips
        // ids whose resource fails to load.
        do{
            IncreasePlayerIdValue();
            string playerName = System.Enum.GetName(typeof(PLAYER_NAMES), playerId);
            playerNames = (PLAYER_NAMES) System.Enum.Parse (typeof(PLAYER_NAMES), playerName, true);
        }while(Resources.Load(GlobalResources.playerGameobjectPaths[playerNames]) == null);
            // Loads the same path again, this time as PlayerData, which every display method
            // reads.
            characterStats =  Resources.Load(GlobalResources.playerGameobjectPaths[playerNames], typeof(PlayerData)) as PlayerData;
        Change3DImage();
    }

    private void Change3DImage()
    {
        //Destroyer le player 3d actual
        Destroy(player3D.transform.gameObject);
        //Instantniour uno nuevo
        string playerName = System.Enum.GetName(typeof(PLAYER_NAMES), playerId);
        player3D = (GameObject) Instantiate (Resources.Load("Prefabs/MenuCharacters/" + playerName));
        //player 3D position
        player3D.transform.position = new Vector3 (-0.33f,player3D.transform.position.y ,-0.1565726f);
        
        // Runs after instantiation because it acts on the new model.
        ChangeTshirt.Change(TEAM.RED, playerNames, player3D);
    }
    
    private void IncreasePlayerIdValue()
    {
    
        // Both branches pass the new id through the exclusion check, so a wrapped 0 is also
        // skipped if it was already chosen.
        if(playerId.Equals(System.Enum.GetNames(typeof(PLAYER_NAMES)).Length - 1))
           {
               playerId = 0;
               dontShowFirstPlayerInSecondPlayerSelection();
           }
        else
        {
            playerId++;
            dontShowFirstPlayerInSecondPlayerSelection();
        }
    }
    
    private void dontShowFirstPlayerInSecondPlayerSelection()
    {
        // Recursively steps forward past excluded ids, wrapping at the end. With five names, first
        // 3 and second 4, advancing from 2 gives 3, which skips to 4, which skips and wraps to 0.
        if(playerId.Equals(firstPlayerSelection) || playerId.Equals(secondPlayerSelection))
            {
                if(playerId.Equals(System.Enum.GetNames(typeof(PLAYER_NAMES)).Length - 1))
                {
                    playerId = 0;
                    dontShowFirstPlayerInSecondPlayerSelection();
                }else
                {
                    playerId++;
                    dontShowFirstPlayerInSecondPlayerSelection();
                }
            }
    }
    
    private void ChangeTextPlayerNameLabel()
    {        
        playerNameTexMesh.text = PlayerNames.GetPlayerRealName((PLAYER_NAMES)System.Enum.Parse (typeof(PLAYER_NAMES), characterStats.gameObject.name.ToUpper()));
        playerNameTexMesh.Commit();
    }
    
    private void ChangeTextPositionLabel()
    {
        if(characterStats.position.Equals(PLAYER_POSITION.DEFENDER))
        {
            PlayerPositionTexmesh.text = LocalizationHelper.LocalizeString("PLAYER_SELECTION_DEFENDER").ToUpper();
        }else
        {
            PlayerPositionTexmesh.text = LocalizationHelper.LocalizeString("PLAYER_SELECTION_FORWARD").ToUpper();
        }
        PlayerPositionTexmesh.Commit();
    }
    
    private void ChangePowerBarSprite()
    {
        int scale = characterStats.power;
        powerBarTk2dSprite.SetSprite(scale);
    }
    
    private void ChangeSkillBarSprite()
    {
        int scale = characterStats.skill;
        skillBarTk2dSprite.SetSprite(scale);
    }
    
    private void ChangeSpeedBarSprite()
    {
        int scale = characterStats.speed;
        speedBarTk2dSprite.SetSprite(scale);
    }
    
    private void ChangeEnduranceBarSprite()
    {
        int scale = characterStats.endurance;
        enduranceBarTk2dSprite.SetSprite(scale);
    }
    
    private void ChangeTextHandLabel()
    {
        if(characterStats.hand.Equals(HAND.LEFT_HANDED))
        {
            PlayerHandTexmesh.text = LocalizationHelper.LocalizeString("PLAYER_SELECTION_LEFT").ToUpper();
        }else
        {
            PlayerHandTexmesh.text = LocalizationHelper.LocalizeString("PLAYER_SELECTION_RIGHT").ToUpper();
        }
        PlayerHandTexmesh.Commit();
    }
    
    
    
    
    public void confirmFirstPlayerSelection()
    {
        // The fourth controller needs the model, company, position and reset id before its
        // PlayerDataLoader runs. That call filters on the company and position and destroys the
        // model it is given.
        fourdPlayerController.player3D = player3D;
        player3D = null;
        fourdPlayerController.thirdPlayerCompany = characterStats.company;
        fourdPlayerController.thirdPlayerPosition = characterStats.position;
        fourdPlayerController.playerId = -1;
        // Kept by the fourth controller and sent on as redPlayer when the selection is confirmed.
        fourdPlayerController.thirdPlayerId = playerId;
        MoveScreenToTheRight(screen);
        
        fourdPlayerController.PlayerDataLoader();
        nextButton.ChangeState(SELECT_PLAYER_STATE.IA2);
        backButton.ChangeState(SELECT_PLAYER_STATE.IA2);
    }
    
    public void backToPreviousScreen(){
        // Mach2's PlayerDataLoader advances the id first, so decrementing by one brings that
        // screen back to the character it showed. From 0, the id goes to -1 and the advance
        // returns it to 0.
        secondPlayerController.playerId -= 1;
        secondPlayerController.player3D = player3D;
        secondPlayerController.PlayerDataLoader();
        player3D = null;
        nextButton.ChangeState(SELECT_PLAYER_STATE.PLAYER2);
        backButton.ChangeState(SELECT_PLAYER_STATE.PLAYER2);
        MoveScreenToTheLeft(screen);
    }
    
    
    
    
    /// <summary>
    /// Backward counterpart of IncreasePlayerIdValue. It moves only playerId and reloads nothing.
    /// </summary>
    public void DecreasePlayerIdValue(){
    
        if(playerId.Equals(0))
        {
            playerId = System.Enum.GetNames(typeof(PLAYER_NAMES)).Length - 1;
            dontShowFirstPlayerInSecondPlayerSelectionMinus();
        }else
        {
            playerId--;
            dontShowFirstPlayerInSecondPlayerSelectionMinus();
        }
    }

    
    
    private void dontShowFirstPlayerInSecondPlayerSelectionMinus()
    {
        // Mirrors the forward skip: excluded ids are passed going down, with 0 wrapping to the
        // last index.
        if(playerId.Equals(firstPlayerSelection) || playerId.Equals(secondPlayerSelection))
            {
                if(playerId.Equals(0))
                {
                    playerId = System.Enum.GetNames(typeof(PLAYER_NAMES)).Length - 1;
                    dontShowFirstPlayerInSecondPlayerSelectionMinus();
                }else
                {
                    playerId--;
                    dontShowFirstPlayerInSecondPlayerSelectionMinus();
                }
            }
    }
    private enum hands
    {
        DIESTRO,
        ZURDO
    }
    private enum positions
    {
        ZAGUERO,
        DELANTERO,
    }
}
