/*
 * Runs the first panel of the individual-match selection, where the player picks a character.
 * Start resets playerId and loads the first available character. After that, the plus and minus
 * buttons call PlayerDataLoader, which steps playerId forward past ids without a loadable asset,
 * swaps the menu model and fills the name, position, hand and stat widgets. Confirming hands the
 * model and chosen id to HUDIndividualPlayer2MenuController, slides the screen right, loads the
 * opponent panel and flips the next and back buttons out of PLAYER.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class HUDIndividualPlayerMenuController : SelectPlayerGeneralHUDController {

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

    public HUDIndividualPlayer2MenuController secondPlayerController;
    public GameObject screen;
    public tk2dTextMesh tittleText;
    public NextButtonIndividualPlayerMenuScript nextButton;
    public BackButtonIndividualPlayerMenuScript backButton;
    public tk2dTextMesh playerNameTexMesh;
    public tk2dTextMesh PlayerHandTexmesh;
    public tk2dTextMesh PlayerPositionTexmesh;
    public tk2dSprite powerBarTk2dSprite;
    public tk2dSprite skillBarTk2dSprite;
    public tk2dSprite speedBarTk2dSprite;
    public tk2dSprite enduranceBarTk2dSprite;
    public int playerId;
    public GameObject player3D;

    private PLAYER_NAMES playerNames;
    private PlayerData characterStats;
    private float secondScreenSelectionPositionX = -2615.88f;

	// Use this for initialization
	void Start () {
    tittleText.text =   LocalizationHelper.LocalizeString("PLAYER_SELECTION_SINGLE_YOU").ToUpper();
    tittleText.Commit();
    // Set to -1 so that the first increment in ObtainPlayerStats lands on id 0.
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
        do
        {
            // Repeats until a resource at the path mapped to the name loads, skipping ids that
            // have no asset; the id wraps from the last index to 0.
            IncreasePlayerIdValue();
            string name = System.Enum.GetName(typeof(PLAYER_NAMES), playerId);
            playerNames = (PLAYER_NAMES)System.Enum.Parse(typeof(PLAYER_NAMES), name, true);
        } while (Resources.Load(GlobalResources.playerGameobjectPaths[playerNames]) == null);

        characterStats = Resources.Load(GlobalResources.playerGameobjectPaths[playerNames], typeof(PlayerData)) as PlayerData;
        Change3DImage();
    }
    private void Change3DImage()
    {
        // Replaces the shown model with the prefab named after the enum member for playerId, at a
        // fixed world x and z. The model being replaced may be one the second controller returned
        // when going back.
        Destroy(player3D.transform.gameObject);
        string name = System.Enum.GetName(typeof(PLAYER_NAMES), playerId);
        player3D = (GameObject)Instantiate(Resources.Load("Prefabs/MenuCharacters/" + name));
        player3D.transform.position = new Vector3(-0.33f,player3D.transform.position.y,-0.1565726f);
    }
    private void IncreasePlayerIdValue()
    {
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
        // Enum.Parse without ignoreCase throws if the upper-cased asset GameObject name is not a
        // PLAYER_NAMES member.
        playerNameTexMesh.text = PlayerNames.GetPlayerRealName((PLAYER_NAMES)
            System.Enum.Parse(typeof(PLAYER_NAMES), characterStats.gameObject.name.ToUpper()));
        playerNameTexMesh.Commit();
    }


    private void ChangeTextPositionLabel()
    {
        // Every position except DEFENDER shows the forward label; likewise, ChangeTextHandLabel
        // shows the right label for every hand except LEFT_HANDED.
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
        // The stat value is the sprite id within the bar's collection, so each stat must be a
        // valid id there.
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
        // The model moves to the second controller, whose Change3DImage destroys it on its first
        // load, and this reference is cleared.
        secondPlayerController.player3D = player3D;
        player3D = null;
        secondPlayerController.playerId = -1;
        // Both values must be set before PlayerDataLoader below: -1 makes its first step land on
        // 0, and the id lets it skip this character.
        secondPlayerController.firstPlayerSelectionCharacterId = playerId;
        MoveScreenToTheRight(screen);
        secondPlayerController.PlayerDataLoader();
        // Both button states are static, so these toggles move every next and back button to IA.
        // Back then returns to this panel instead of leaving the scene.
        nextButton.ChangeState();
        backButton.ChangeState();
    }

    IEnumerator MoveScreenToSecondPlayerSelection()
    {
        Vector3 startPosition = screen.transform.localPosition;
        Vector3 endPosition = new Vector3(  secondScreenSelectionPositionX , screen.transform.localPosition.y, screen.transform.localPosition.z);
        float factor = 0;

        while (!screen.transform.localPosition.Equals(endPosition))
        {
            screen.transform.localPosition = Vector3.Lerp(startPosition, endPosition, factor);
            factor += 10 * Time.deltaTime;
            yield return 0;
        }
    }

    /// <summary>
    /// Decrementa el playerId y muestra los datos del jugador anterior
    /// </summary>
    public void DecreasePlayerIdValue()
    {

        // Wraps 0 to the last index. The minus button calls this twice and then PlayerDataLoader
        // steps forward once, for a net step back of one: 3 → 2 → 1 → 2.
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
