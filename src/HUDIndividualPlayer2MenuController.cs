/*
 * Runs the opponent panel of the individual-match selection, the stage that follows confirmation
 * on HUDIndividualPlayerMenuController. It receives the first player's id and 3D model, then
 * cycles through character ids in either direction while skipping that id. For each character it
 * loads the PlayerData and menu model from Resources, passes the model to ChangeTshirt for
 * TEAM.RED, and fills the labels and stat bars. ConfirmSelectedPlayers writes both choices to the
 * GameLoaderData object and loads setUpFronton. backTomFirstPlayerSelection returns the model and
 * control to the first panel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class HUDIndividualPlayer2MenuController : SelectPlayerGeneralHUDController {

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
    /// <summary>
    /// Id chosen on the first panel. The first controller sets it before this panel loads, and this
    /// panel's id skips over it whenever it steps onto it.
    /// </summary>
    public int firstPlayerSelectionCharacterId;
    public NextButtonIndividualPlayerMenuScript nextButton;
    public BackButtonIndividualPlayerMenuScript backButton;
    public HUDIndividualPlayerMenuController firstHUDController;
    

    private PLAYER_NAMES playerNames;
    private PlayerData characterStats;
    public GameObject player3D;

	// Use this for initialization
	void Awake () {
    // Unlike the first panel, nothing is loaded here; the first load happens when the first
    // controller confirms and calls PlayerDataLoader.
    tittleText.text =   LocalizationHelper.LocalizeString("PLAYER_SELECTION_YOUR_OPONENT").ToUpper();
    tittleText.Commit();
    firstScreenSelectionPositionX = screen.transform.localPosition.x;
	}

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
            // Steps forward, passing over the first player's id, until the mapped resource path
            // loads. Starting from the -1 set by the first controller, the first step lands on 0,
            // or on 1 if 0 is the first player's id.
            IncreasePlayerIdValue();
            string name = System.Enum.GetName(typeof(PLAYER_NAMES), playerId);
            playerNames = (PLAYER_NAMES)System.Enum.Parse(typeof(PLAYER_NAMES), name, true);
        } while (Resources.Load(GlobalResources.playerGameobjectPaths[playerNames]) == null);

        characterStats = Resources.Load(GlobalResources.playerGameobjectPaths[playerNames], typeof(PlayerData)) as PlayerData;
        Change3DImage();
    }
    private void Change3DImage()
    {
        // Destroys the current model, which at first is the one handed over by the first
        // controller, then instantiates this character's prefab at a fixed world x and z.
        Destroy(player3D.transform.gameObject);
        string name = System.Enum.GetName(typeof(PLAYER_NAMES), playerId);
        player3D = (GameObject)Instantiate(Resources.Load("Prefabs/MenuCharacters/" + name));
        player3D.transform.position = new Vector3(-0.33f,player3D.transform.position.y,-0.1565726f);
        // TEAM.RED matches the red slot that ConfirmSelectedPlayers fills for this panel's
        // character.
        ChangeTshirt.Change(TEAM.RED ,playerNames ,player3D );

    }
    private void IncreasePlayerIdValue()
    {
        if (playerId.Equals(System.Enum.GetNames(typeof(PLAYER_NAMES)).Length - 1))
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
        // Takes one more step forward, with the same wrap, when the increment landed on the first
        // player's id. Example: first player 2 and current 1 gives an increment to 2, then a step
        // to 3.
        if (playerId.Equals(firstPlayerSelectionCharacterId))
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
        // Stat values are used directly as sprite ids in each bar's collection.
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

    public void ConfirmSelectedPlayers()
    {
        // The first panel's choice becomes the blue player, and this panel's choice becomes the
        // red one.
        string bluePlayerName = System.Enum.GetName(typeof(PLAYER_NAMES), firstPlayerSelectionCharacterId);
        string redPlayerName = System.Enum.GetName(typeof(PLAYER_NAMES), playerId);

        GameObject GameLoader = GameObject.Find("GameLoaderData").gameObject;
        GameLoader.GetComponent<GameLoaderData>().bluePlayer = bluePlayerName;
        GameLoader.GetComponent<GameLoaderData>().redPlayer =  redPlayerName;
        // The second-player names are cleared, so the loader holds only one player per side.
        GameLoader.GetComponent<GameLoaderData>().redSecondPlayer = string.Empty;
        GameLoader.GetComponent<GameLoaderData>().blueSecondPlayer =  string.Empty;
        // Keeps the GameLoaderData object alive through the scene load below, so the names survive
        // into setUpFronton.
        DontDestroyOnLoad(GameLoader);
        Fadeout();
        Application.LoadLevel("setUpFronton");
    }

    private void Fadeout()
    {
        iTween.CameraFadeAdd();
        iTween.CameraFadeFrom(0.2f, 1);
    }

    public void setPlayerId(int value)
    {
        playerId = value;
    }

    public void backTomFirstPlayerSelection()
    {
        MoveScreenToTheLeft(screen);
        // Both button states are toggled from IA back to PLAYER, so back leaves the scene again
        // and next confirms the first player.
        nextButton.ChangeState();
        backButton.ChangeState();
        // Decremented because PlayerDataLoader below advances once, so the first panel reloads the
        // same character it had confirmed. From 0 this goes to -1 and back to 0.
        firstHUDController.playerId--;
        // The model returns to the first controller, whose Change3DImage destroys it when
        // reloading.
        firstHUDController.player3D = player3D;
        player3D = null;
        firstHUDController.PlayerDataLoader();
    }

    IEnumerator MoveScreenToFirstPlayerSelection()
    {
        Vector3 startPosition = screen.transform.localPosition;
        Vector3 endPosition = new Vector3(firstScreenSelectionPositionX, screen.transform.localPosition.y, screen.transform.localPosition.z);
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

        // Wraps 0 to the last index, then skips the first player's id going backwards. The minus
        // button calls this twice before PlayerDataLoader steps forward once, for a net step back.
        // Example with first player 2 and current 4: 3, then 1 (skipping 2), then 3 after the
        // load.
        if (playerId.Equals(0))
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

    private void dontShowFirstPlayerInSecondPlayerSelectionMinus()
    {

        if (playerId.Equals(firstPlayerSelectionCharacterId))
        {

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

}
