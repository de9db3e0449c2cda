/// <summary>
/// Script del botón "siguiente" que pasa a la selección del siguiente del jugador 3 en el Partido Modo Pareja (pantalla HUDCouplePlayerMachMenuController).
/// </summary>

using UnityEngine;

public class Player3SelectionCouplePlayerMachMenuScript : tk2dButton
{
    public HUDCouplePlayerMach3MenuController controller;

    public void Click(tk2dButton button)
    {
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
