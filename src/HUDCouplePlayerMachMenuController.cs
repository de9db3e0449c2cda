/*
 * Runs the first panel of the pair-match player selection. It cycles through character ids, loads
 * each character's PlayerData and menu model from Resources, and fills the name, position and hand
 * labels and the four stat bars. PlayerDataLoader is the one refresh entry point: the plus button
 * calls it directly, and the minus button first steps playerId back twice. On confirmation the
 * panel hands its 3D model and the chosen id, company and position to the second, third and fourth
 * controllers, slides the screen right and switches the next and back buttons to PLAYER2.
 */
using UnityEngine;

public class HUDCouplePlayerMachMenuController : SelectPlayerGeneralHUDController {

    // Opciones de personalización del jugador

    private enum hands
    {
        DIESTRO,
        ZURDO
    };

    private enum positions
    {
        ZAGUERO,
        DELANTERO
    };

	public const float amntToMove = 2050.8f;
    public  HUDCouplePlayerMach2MenuController secondPlayerController;
    public GameObject screen;
    public NextButtonCouplePlayerMachMenuScript nextButton;
    public BackButtonCouplePlayerMachMenuScript backButton;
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
    public HUDCouplePlayerMach3MenuController thridPlayerController;
    public HUDCouplePlayerMach4MenuController fourdPlayerController;
    public GameObject player3D;

	// Use this for initialization
	void Start () {
    tittleText.text =   LocalizationHelper.LocalizeString("PLAYER_SELECTION_SINGLE_YOU").ToUpper();
    tittleText.Commit();
    // Set to -1 so that the first increment inside ObtainPlayerStats lands on id 0.
    playerId = -1;
    PlayerDataLoader();
	
	}
    /// <summary>
    /// Esta función funciona como Start. Carga todos los datos del HUD cuando se ha pulsado el botón next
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
        // Advances playerId, wrapping at the end, until the resource path mapped to that name
        // loads, so ids whose asset is absent are skipped.
        do
        {
            IncreasePlayerIdValue();
            string name = System.Enum.GetName(typeof(PLAYER_NAMES), playerId);
            playerNames = (PLAYER_NAMES)System.Enum.Parse(typeof(PLAYER_NAMES), name, true);
        } while (Resources.Load(GlobalResources.playerGameobjectPaths[playerNames]) == null);

        characterStats = Resources.Load(GlobalResources.playerGameobjectPaths[playerNames], typeof(PlayerData)) as PlayerData;
        Change3DImage();
    }

    /// <summary>
    /// Descarga el anterior modelo 3D del jugador y descarga el siguiente
    /// </summary>
    private void Change3DImage()
    {
        // Destroys the model currently shown, then instantiates the prefab named after the enum
        // member for playerId. The local x and z are fixed, and y keeps the prefab's value.
        Destroy(player3D.transform.gameObject);
        string name = System.Enum.GetName(typeof(PLAYER_NAMES), playerId);
        player3D = (GameObject)Instantiate(Resources.Load("Prefabs/MenuCharacters/" + name));
        player3D.transform.localPosition = new Vector3(-0.33f,player3D.transform.localPosition.y,-0.1565726f);
      }

    private void IncreasePlayerIdValue()
    {
        // Wraps from the last PLAYER_NAMES index back to 0.
        if (playerId.Equals(System.Enum.GetNames(typeof(PLAYER_NAMES)).Length - 1))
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
        // The enum member is parsed back from the loaded asset's GameObject name in upper case.
        // Enum.Parse is case-sensitive here and throws if that name is not a PLAYER_NAMES member.
        playerNameTexMesh.text = PlayerNames.GetPlayerRealName((PLAYER_NAMES)
            System.Enum.Parse(typeof(PLAYER_NAMES), characterStats.gameObject.name.ToUpper()));
        playerNameTexMesh.Commit();
    }


    private void ChangeTextPositionLabel()
    {
        // Any position other than DEFENDER shows the forward label.
        if (characterStats.position.Equals(PLAYER_POSITION.DEFENDER))
        {
            PlayerPositionTexmesh.text = LocalizationHelper.LocalizeString("PLAYER_SELECTION_DEFENDER").ToUpper();
        }
        else
        {
            PlayerPositionTexmesh.text = LocalizationHelper.LocalizeString("PLAYER_SELECTION_FORWARD").ToUpper();
        }
        PlayerPositionTexmesh.Commit();  
    }

    private void ChangePowerBarSprite()
    {
        // The stat value is used directly as the sprite id in the bar's sprite collection, so each
        // stat must be a valid id there.
        int spriteChoose = characterStats.power;
        powerBarTk2dSprite.SetSprite(spriteChoose);
    }

    private void ChangeSkillBarSprite()
    {
        int spriteChoose = characterStats.skill;
        skillBarTk2dSprite.SetSprite(spriteChoose);
    }

    private void ChangeSpeedBarSprite()
    {
        int spriteChoose = characterStats.speed;
        speedBarTk2dSprite.SetSprite(spriteChoose);
    }

    private void ChangeEnduranceBarSprite()
    {
        int spriteChoose = characterStats.endurance;
        enduranceBarTk2dSprite.SetSprite(spriteChoose);
    }

    private void ChangeTextHandLabel()
    {
        // Any hand other than LEFT_HANDED shows the right-handed label.
        if (characterStats.hand.Equals(HAND.LEFT_HANDED))
        {
            PlayerHandTexmesh.text = LocalizationHelper.LocalizeString("PLAYER_SELECTION_LEFT").ToUpper();
        }
        else
        {            
            PlayerHandTexmesh.text = LocalizationHelper.LocalizeString("PLAYER_SELECTION_RIGHT").ToUpper();

        }
        PlayerHandTexmesh.Commit();
       
    }

    /// <summary>
    /// Al confirmar el primer jugador se manda toda la información al controller del segundo jugador y la pantalla se mueve a el segundo controller
    /// </summary>
    public void confirmFirstPlayerSelection()
    {
        // Ownership of the shown model moves to the second controller, and this reference is
        // cleared so that this panel no longer destroys it.
        secondPlayerController.player3D = player3D;
        player3D = null;
        secondPlayerController.firstPlayerCompany = characterStats.company;
        secondPlayerController.firstPlayerPosition = characterStats.position;
        // Reset before PlayerDataLoader is called below, so the second panel starts its selection
        // from this value.
        secondPlayerController.playerId = -1;
        thridPlayerController.firstPlayerSelection = playerId;
        fourdPlayerController.firstPlayerSelectionCharacterId = playerId;
        MoveScreenToTheRight(screen);
        secondPlayerController.PlayerDataLoader();
        nextButton.ChangeState(SELECT_PLAYER_STATE.PLAYER2);
        backButton.ChangeState(SELECT_PLAYER_STATE.PLAYER2);
    }


    /// <summary>
    /// Decrementa el playerId y muestra los datos del jugador anterior
    /// </summary>
    public void DecreasePlayerIdValue()
    {

        // Wraps 0 to the last index. The minus button calls this twice and then PlayerDataLoader,
        // whose ObtainPlayerStats advances once, for a net step back of one: 3 → 2 → 1 → 2.
        if (playerId.Equals(0))
        {
            playerId = System.Enum.GetNames(typeof(PLAYER_NAMES)).Length - 1;
        }
        else 
        {
            playerId--;
        }
    }

}
