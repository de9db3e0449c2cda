/// <summary>
/// Lógica del botón de selección del jugador anterior
/// </summary>

using UnityEngine;

public class PlayerSelectionMinusCouplePlayerMachMenuScript : tk2dButton
{

    public HUDCouplePlayerMachMenuController controller;

    public void Click(tk2dButton button)
    {
       

        controller.DecreasePlayerIdValue();
        controller.DecreasePlayerIdValue();
        controller.PlayerDataLoader();
    }


    // Use this for initialization
    void Start()
    {
        base.Start();
        ButtonPressedEvent += Click;
    }

    // Update is called once per frame
    void Update()
    {
        base.Update();
    }
}
