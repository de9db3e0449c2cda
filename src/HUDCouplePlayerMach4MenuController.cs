/*
 * Drives the last screen of the couple selection, which picks the opponent's partner and launches
 * the match. PlayerDataLoader advances playerId past the two player-side ids. It keeps only
 * characters of the first opponent's company whose position differs from the first opponent's. It
 * then swaps in a preview passed with TEAM.RED to ChangeTshirt.Change and refreshes the labels and
 * stat bars. ConfirmSelectedPlayers turns all four ids into PLAYER_NAMES names and stores them on
 * a GameLoaderData object kept across loads. It then loads setUpFronton. Going back returns the
 * model to the third-screen controller.
 */
using UnityEngine;

public class HUDCouplePlayerMach4MenuController : SelectPlayerGeneralHUDController
{
    public const float amntToMove = 2050.8f;
    public GameObject screen;
    public tk2dTextMesh tittleText;
    public tk2dTextMesh playerNameTexMesh;
    public tk2dTextMesh PlayerPositionTexmesh;
    public tk2dTextMesh PlayerHandTexmesh;

    public tk2dSprite powerBarTk2dSprite;
    public tk2dSprite skillBarTk2dSprite;
    public tk2dSprite speedBarTk2dSprite;
    public tk2dSprite enduranceBarTk2dSprite;

    public int playerId;

    private float firstScreenSelectionPositionX;
    
    //informacion sobre el jugador seleccionado
    public int SecondPlayerSelecction;
    public int firstPlayerSelectionCharacterId;
    
    /// <summary>
    /// Copied from the third-screen controller when it confirms. The id becomes redPlayer, and the
    /// position and company drive the partner filter.
    /// </summary>
    public int thirdPlayerId;
    public PLAYER_POSITION thirdPlayerPosition;
    public COMPANY thirdPlayerCompany;
    public NextButtonCouplePlayerMachMenuScript nextButton;
    public BackButtonCouplePlayerMachMenuScript backButton;

    
    private PLAYER_NAMES playerNames;
    private PlayerData characterStats;
    
    public GameObject player3D;
    public HUDCouplePlayerMach3MenuController thirdPlayerController;
    // Use this for initialization
    void Awake()
    {
        tittleText.text = LocalizationHelper.LocalizeString("PLAYER_SELECTION_YOUR_OPONENT").ToUpper();
        tittleText.Commit();
        firstScreenSelectionPositionX = -2391.6f;
        // -1 makes the first advance try id 0.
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
        // The first opponent always fails the outer test, because its position equals
        // thirdPlayerPosition, so it needs no place in the skip list. If that opponent is a
        // DEFENDER of company A, only non-defenders of company A pass.
        do{
            do{
                IncreasePlayerIdValue();
                string playerName = System.Enum.GetName(typeof(PLAYER_NAMES), playerId);
                playerNames = (PLAYER_NAMES) System.Enum.Parse (typeof(PLAYER_NAMES), playerName, true);
            }while(Resources.Load(GlobalResources.playerGameobjectPaths[playerNames]) == null);
            // Loads the same path again as PlayerData for the filter and the display methods.
            characterStats =  Resources.Load(GlobalResources.playerGameobjectPaths[playerNames], typeof(PlayerData)) as PlayerData;
        }while(characterStats.position.Equals(thirdPlayerPosition) || !characterStats.company.Equals(thirdPlayerCompany) );
        Change3DImage();
    }
    
    
    private void Change3DImage()
    {
        //Destroyer le player 3d actual
        Destroy(player3D.transform.gameObject);
        //Instantniour uno nuevo
        string playerName = System.Enum.GetName(typeof(PLAYER_NAMES), playerId);
        player3D = (GameObject) Instantiate (Resources.Load("Prefabs/MenuCharacters/" + playerName));
        player3D.transform.position = new Vector3 (-0.33f,player3D.transform.position.y ,-0.1565726f);
        
        // Applied after instantiation because it acts on the new model.
        ChangeTshirt.Change(TEAM.RED, playerNames, player3D);
    }
    
    private void IncreasePlayerIdValue(){
        if(playerId.Equals(System.Enum.GetNames(typeof(PLAYER_NAMES)).Length - 1))
           {
               playerId = 0;
               // Both branches pass the new id through the exclusion check, so a wrapped 0 is also
               // skipped if already taken.
               dontShowFirstPlayerInSecondPlayerSelection();
           }
        else
        {
            playerId++;
            dontShowFirstPlayerInSecondPlayerSelection();
        }
    }
    
    private void dontShowFirstPlayerInSecondPlayerSelection(){
        
    
            // Recursively steps forward past the two player-side ids, wrapping at the end. With
            // five names and those ids 0 and 1, advancing from 4 wraps to 0, which skips to 1,
            // which skips to 2.
            if(playerId.Equals(firstPlayerSelectionCharacterId) || playerId.Equals(SecondPlayerSelecction))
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
    
    //Confirmar la seleccion de jugadores. Se usa el boton next cuando se ha llegado a esta pantalla
    public void ConfirmSelectedPlayers(){
        //mandas el id a cada jugador mediante un gameObject el cual persiste al pasar de escena
        string gObjectNameBluePlayer = System.Enum.GetName(typeof(PLAYER_NAMES), firstPlayerSelectionCharacterId);
        // The blue side gets the ids from the first two screens. GetName returns each name, so
        // every id must be a defined PLAYER_NAMES value.
        string gObjectNameBlueSecondPlayer = System.Enum.GetName(typeof(PLAYER_NAMES), SecondPlayerSelecction);

        
        // The red side gets the first opponent's id and the id this screen shows now.
        string gObjectNameRedPlayer = System.Enum.GetName(typeof(PLAYER_NAMES), thirdPlayerId);
        string gObjectNameRedSecondPlayer = System.Enum.GetName(typeof(PLAYER_NAMES), playerId);
        
        // Requires an active object named GameLoaderData, carrying a GameLoaderData component, in
        // the current scene.
        GameObject gameLoaderData = GameObject.Find("GameLoaderData").gameObject;
        gameLoaderData.GetComponent<GameLoaderData>().bluePlayer = gObjectNameBluePlayer;
        gameLoaderData.GetComponent<GameLoaderData>().blueSecondPlayer = gObjectNameBlueSecondPlayer;
        gameLoaderData.GetComponent<GameLoaderData>().redPlayer = gObjectNameRedPlayer;
        gameLoaderData.GetComponent<GameLoaderData>().redSecondPlayer = gObjectNameRedSecondPlayer;
        
        // Must come before LoadLevel so the object and its four names survive into the next scene.
        DontDestroyOnLoad(gameLoaderData);
        
        Fadeout();
        Application.LoadLevel("setUpFronton");
    }

    private void Fadeout()
    {
		iTween.CameraFadeAdd();
		iTween.CameraFadeFrom(0.2f,1);
	}
    
    public void setPlayerId(int value)
    {
        playerId = value;   
    }
    //back to the player 3 selection
    public void backTomFirstPlayerSelection()
    {
        // Handed back before the third controller reloads, because its Change3DImage destroys the
        // model it holds. That reload's first advance undoes the decrement, and the exclusion skip
        // leaves the shown id alone. So the same opponent reappears.
        thirdPlayerController.player3D = player3D;
        player3D = null;
        thirdPlayerController.playerId-=1;
        thirdPlayerController.PlayerDataLoader();
        MoveScreenToTheLeft(screen);
        // Both buttons go back to IA1. The back button's state is static, so every back button
        // sees it.
        backButton.ChangeState(SELECT_PLAYER_STATE.IA1);
        nextButton.ChangeState(SELECT_PLAYER_STATE.IA1);
    }
    /// <summary>
    /// Runs the partner search backwards through IncreasePlayerIdValueMinus. It updates only
    /// playerId and characterStats, leaving the model, labels and bars as they were.
    /// </summary>
    public void ObtainPlayerStatsMinus()
    {
        do{
            do{
                IncreasePlayerIdValueMinus();
                string playerName = System.Enum.GetName(typeof(PLAYER_NAMES), playerId);
                playerNames = (PLAYER_NAMES) System.Enum.Parse (typeof(PLAYER_NAMES), playerName, true);
            }while(Resources.Load(GlobalResources.playerGameobjectPaths[playerNames]) == null);
            characterStats =  Resources.Load(GlobalResources.playerGameobjectPaths[playerNames], typeof(PlayerData)) as PlayerData;
        }while(characterStats.position.Equals(thirdPlayerPosition) || !characterStats.company.Equals(thirdPlayerCompany) );
    }
    

    private void IncreasePlayerIdValueMinus(){
        // Steps backward despite its name. Id 0 wraps to the last index, and any other id
        // decrements, each result then passing the exclusion check.
        if(playerId.Equals(0))
           {
               playerId = System.Enum.GetNames(typeof(PLAYER_NAMES)).Length - 1;
               dontShowFirstPlayerInSecondPlayerSelectionMinus();
           }
        else
        {
            playerId--;
            dontShowFirstPlayerInSecondPlayerSelectionMinus();
        }
    }
    
    private void dontShowFirstPlayerInSecondPlayerSelectionMinus(){
            // Mirrors the forward skip: excluded ids are passed going down, with 0 wrapping to the
            // last index.
            if(playerId.Equals(firstPlayerSelectionCharacterId) || playerId.Equals(SecondPlayerSelecction))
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
}
