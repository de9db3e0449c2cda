/*
 * Routes the back action of a four-step player selection to the step that is showing. A static
 * state tracks the step, and the selection controllers update it through ChangeState. From the
 * first step it fades the camera and loads "gameSetUpMenu".
 */
using UnityEngine;

public class BackButtonCouplePlayerMachMenuScript : tk2dButton
{
    /// <summary>
    /// Static, so every instance shares one value and a ChangeState call on any instance sets it
    /// for all.
    /// </summary>
    public static SELECT_PLAYER_STATE state;
    public HUDCouplePlayerMachMenuController controller;
    public HUDCouplePlayerMach2MenuController controller2;
    public HUDCouplePlayerMach3MenuController controller3;
    public HUDCouplePlayerMach4MenuController controller4;
    
    public void Click(tk2dButton button)
    {

        if (state.Equals(SELECT_PLAYER_STATE.PLAYER))
        {
            Fadeout();
            Application.LoadLevel("gameSetUpMenu");
        }
        else if (state.Equals(SELECT_PLAYER_STATE.PLAYER2))
        {
            controller2.backTomFirstPlayerSelection();
        }
        else if (state.Equals(SELECT_PLAYER_STATE.IA1))
        {
            controller3.backToPreviousScreen();
        }
        else
        {
            // Any state other than PLAYER, PLAYER2 or IA1, such as IA2, lands here.
            controller4.backTomFirstPlayerSelection();
        }
    }
    
    private void Fadeout()
    {
        iTween.CameraFadeAdd();
        iTween.CameraFadeFrom(0.2f, 1);
    }
    // Use this for initialization
    void Start()
    {
        state = SELECT_PLAYER_STATE.PLAYER;
        base.Start();    
        ButtonPressedEvent += Click;
    }
    void Update()
    {
        base.Update();
        
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Click(this);
        }
    }
    
    public void ChangeState(SELECT_PLAYER_STATE stado)
    {
        state = stado;
    }
}
