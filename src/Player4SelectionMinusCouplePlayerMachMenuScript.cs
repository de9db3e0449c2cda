/// <summary>
/// Script del botón "anterior" que pasa a la selección del anterior del jugador 4 en el Partido Modo Pareja (pantalla HUDCouplePlayerMachMenuController).
/// </summary>

using UnityEngine;

public class Player4SelectionMinusCouplePlayerMachMenuScript : tk2dButton
{
    public HUDCouplePlayerMach4MenuController controller;

    public void Click(tk2dButton button)
    {
        controller.ObtainPlayerStatsMinus();
        controller.ObtainPlayerStatsMinus();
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
