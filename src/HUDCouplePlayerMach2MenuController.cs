/*
 * Drives the second-player screen of the couple selection, where the character must share the
 * first player's company but not the first player's position. PlayerDataLoader steps playerId
 * forward to the next character that loads and passes that filter. It then swaps the 3D preview
 * model and refreshes the name, position and hand labels and the four stat bars. Confirming sends
 * this id to both opponent controllers, hands the model to the third-screen controller and sets
 * both buttons to IA1. Going back hands the model to the first-player controller and sets the
 * state to PLAYER.
 */
using UnityEngine;
public class HUDCouplePlayerMach2MenuController : SelectPlayerGeneralHUDController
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

    /// <summary>
    /// Index into PLAYER_NAMES that is advanced before each lookup. Each value it reaches must name
    /// a defined enum value for GetName and Parse to work.
    /// </summary>
    public int playerId;

    private float firstScreenSelectionPositionX;
    
    //informacion sobre el jugador seleccionado
    public int firstPlayerSelectionCharacterId;
    /// <summary>
    /// Read with firstPlayerCompany by the filters in ObtainPlayerStats and ObtainPlayerStatsMinus.
    /// </summary>
    public PLAYER_POSITION firstPlayerPosition;
    public NextButtonCouplePlayerMachMenuScript nextButton;
    public BackButtonCouplePlayerMachMenuScript backButton;
    
    private enum positions
    {
        ZAGUERO,
        DELANTERO,
    }
    private enum hands
    {
        DIESTRO,
        ZURDO
    }
    
    
    private PLAYER_NAMES playerNames;
    private PlayerData characterStats;
    public COMPANY firstPlayerCompany;
    public HUDCouplePlayerMachMenuController firstPlayerController;
    public HUDCouplePlayerMach3MenuController thridPlayerController;
    public HUDCouplePlayerMach4MenuController fourtPlayerController;
    
    public GameObject player3D;
    // Use this for initialization
    void Awake()
    {
        tittleText.text = LocalizationHelper.LocalizeString("PLAYER_SELECTION_SINGLE_COUPLE").ToUpper();
        tittleText.Commit();
        firstScreenSelectionPositionX = screen.transform.localPosition.x;
    }
    
    public void PlayerDataLoader()
    {
        
        // Runs first because it picks the character and swaps the model, and every label and bar
        // below reads the characterStats it leaves.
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
        // The inner loop advances until a resource loads at the mapped path. The outer loop
        // rejects a position equal to the first player's or a different company. With a DEFENDER
        // first player of company A, only non-defenders of company A pass.
        do{
            do{
                IncreasePlayerIdValue();
                // The GetName and Parse pair turns the integer id into the PLAYER_NAMES key for
                // GlobalResources.playerGameobjectPaths.
                string playerName = System.Enum.GetName(typeof(PLAYER_NAMES), playerId);
                playerNames = (PLAYER_NAMES) System.Enum.Parse (typeof(PLAYER_NAMES), playerName, true);
            }while(Resources.Load(GlobalResources.playerGameobjectPaths[playerNames]) == null);
            characterStats =  Resources.Load(GlobalResources.playerGameobjectPaths[playerNames], typeof(PlayerData)) as PlayerData;
        }while(characterStats.position.Equals(firstPlayerPosition) || !characterStats.company.Equals(firstPlayerCompany) );
        Change3DImage();
    }
    
    /// <summary>
    /// player3D must hold a live model when this runs, which is why the controllers hand it over
    /// before calling PlayerDataLoader. The new prefab keeps its own height but is placed at x
    /// -0.33, z -0.1565726.
    /// </summary>
    private void Change3DImage()
    {
        //Destroyer le player 3d actual
        Destroy(player3D.transform.gameObject);
        //Instantniour uno nuevo
        string playerName = System.Enum.GetName(typeof(PLAYER_NAMES), playerId);
        player3D = (GameObject) Instantiate (Resources.Load("Prefabs/MenuCharacters/" + playerName));
        player3D.transform.position = new Vector3 (-0.33f,player3D.transform.position.y ,-0.1565726f);
    }
    
    private void IncreasePlayerIdValue(){
        // Wraps forward. With five names, id 4 becomes 0; any other id, including -1, just
        // increments.
        if(playerId.Equals(System.Enum.GetNames(typeof(PLAYER_NAMES)).Length - 1))
           {
               playerId = 0;
           }
        else
        {
            playerId++;
        }
    }
    
    private void ChangeTextPlayerNameLabel()
    {
        // Parse here is case-sensitive, so the upper-cased object name must equal a PLAYER_NAMES
        // value.
        playerNameTexMesh.text = PlayerNames.GetPlayerRealName((PLAYER_NAMES)System.Enum.Parse (typeof(PLAYER_NAMES), characterStats.gameObject.name.ToUpper()));
        playerNameTexMesh.Commit();
    }
    
    private void ChangeTextPositionLabel()
    {
        // Any position other than DEFENDER is shown as forward.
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
        // The stat is used directly as the sprite id, so each stat value must be a valid index in
        // the bar's sprite collection.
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
        // Any hand other than LEFT_HANDED is shown as right.
        if(characterStats.hand.Equals(HAND.LEFT_HANDED))
        {
            PlayerHandTexmesh.text = LocalizationHelper.LocalizeString("PLAYER_SELECTION_LEFT").ToUpper();
        }else
        {
            PlayerHandTexmesh.text = LocalizationHelper.LocalizeString("PLAYER_SELECTION_RIGHT").ToUpper();
        }
        PlayerHandTexmesh.Commit();
    }
    //Confirmar la seleccion de jugadores. Se usa el boton next cuando se ha llegado a esta pantalla
    public void ConfirmSelectedPlayers(){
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
    
    //volver al jugador anterior
    public void backTomFirstPlayerSelection()
    {
        // The model is handed over before that controller reloads, since reloading replaces the
        // player3D it holds. Clearing it here keeps this screen from pointing at that model.
        firstPlayerController.player3D = player3D;
        firstPlayerController.playerId -= 1;
        firstPlayerController.PlayerDataLoader();
        player3D = null;
        MoveScreenToTheLeft(screen);
        NextButtonCouplePlayerMachMenuScript.state = SELECT_PLAYER_STATE.PLAYER;
        nextButton.ChangeState(SELECT_PLAYER_STATE.PLAYER);
        backButton.ChangeState(SELECT_PLAYER_STATE.PLAYER);
        
    } 
    public void confirmSecondPlayer()
    {
        nextButton.ChangeState(SELECT_PLAYER_STATE.IA1);
        backButton.ChangeState(SELECT_PLAYER_STATE.IA1);
        // Both opponent screens record this id so their pickers skip it.
        fourtPlayerController.SecondPlayerSelecction = playerId;
        MoveScreenToTheRight(screen);
        thridPlayerController.secondPlayerSelection = playerId;
        // Resetting to -1 makes the third screen's first advance try id 0 before it loads with the
        // handed-over model.
        thridPlayerController.playerId = -1;
        thridPlayerController.player3D = player3D;
        thridPlayerController.PlayerDataLoader();
        player3D = null;
    }
    /// <summary>
    /// Runs the same search backwards through DecreaseIdValue. It updates only playerId and
    /// characterStats, leaving the model, labels and bars as they were.
    /// </summary>
    public void ObtainPlayerStatsMinus()
    {
        do{
            do{
                DecreaseIdValue();
                string playerName = System.Enum.GetName(typeof(PLAYER_NAMES), playerId);
                playerNames = (PLAYER_NAMES) System.Enum.Parse (typeof(PLAYER_NAMES), playerName, true);
            }while(Resources.Load(GlobalResources.playerGameobjectPaths[playerNames]) == null);
            characterStats =  Resources.Load(GlobalResources.playerGameobjectPaths[playerNames], typeof(PlayerData)) as PlayerData;
        }while(characterStats.position.Equals(firstPlayerPosition) || !characterStats.company.Equals(firstPlayerCompany) );
    }

    private void DecreaseIdValue()
    {
        // Wraps backward. Id 0 becomes the last index, for example 4 with five names.
        if(playerId.Equals(0))
        {
            playerId = System.Enum.GetNames(typeof(PLAYER_NAMES)).Length -1;
        }else
        {
            playerId--;
        }
    }
}
