/// <summary>
/// Script del botón "siguiente" que pasa a la selección del siguiente jugador en el Partido Modo Individual (pantalla HUDIndividualPlayerMenu).
/// </summary>

using UnityEngine;

public class NextButtonIndividualPlayerMenuScript : tk2dButton
{
    public static SELECT_PLAYER_STATE state;

    public HUDIndividualPlayerMenuController controller;
    public HUDIndividualPlayer2MenuController controller2;
    public enum SELECT_PLAYER_STATE
    {
        PLAYER, IA
    }

    public void Click(tk2dButton button)
    {
        if (state.Equals(SELECT_PLAYER_STATE.PLAYER))
        {
            controller.confirmFirstPlayerSelection();
        }
        else
        {
            controller2.ConfirmSelectedPlayers();
        }
      
    }


    // Use this for initialization
    void Start()
    {
        state = SELECT_PLAYER_STATE.PLAYER;
        base.Start();
        ButtonPressedEvent += Click;
    }

    // Update is called once per frame
    void Update()
    {
        base.Update();
    }
    public void ChangeState()
    {
        if (state.Equals(SELECT_PLAYER_STATE.PLAYER))
        {
            state = SELECT_PLAYER_STATE.IA;
        }
        else
        {
            state = SELECT_PLAYER_STATE.PLAYER;
        }
    }
}
