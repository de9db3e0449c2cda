/// <summary>
/// Script del botón "siguiente" que pasa a la selección del siguiente jugador en el Partido Modo Pareja (pantalla HUDCouplePlayerMachMenuController).
/// </summary>

using UnityEngine;

public class NextButtonCouplePlayerMachMenuScript : tk2dButton
{
    public static SELECT_PLAYER_STATE state;

    public HUDCouplePlayerMachMenuController controller;
    public HUDCouplePlayerMach2MenuController controller2;
    public HUDCouplePlayerMach3MenuController controller3;
    public HUDCouplePlayerMach4MenuController controller4;
    public void Click(tk2dButton button)
    {
        if (state.Equals(SELECT_PLAYER_STATE.PLAYER))
        {
            controller.confirmFirstPlayerSelection();
        }
        else if (state.Equals(SELECT_PLAYER_STATE.PLAYER2))
        {
            controller2.confirmSecondPlayer();
        }
        else if (state.Equals(SELECT_PLAYER_STATE.IA1))
        {
            controller3.confirmFirstPlayerSelection();
        }
        else {
            controller4.ConfirmSelectedPlayers();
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
    public void ChangeState(SELECT_PLAYER_STATE stado)
    {
        state = stado;
    }
}
