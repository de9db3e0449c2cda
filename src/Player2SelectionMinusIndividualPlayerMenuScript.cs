/// <summary>
/// Script del botón "anterior" que pasa a la selección del anterior del jugador 2 en el Partido Modo Individual (pantalla HUDIndividualPlayerMenu).
/// </summary>

using UnityEngine;

public class Player2SelectionMinusIndividualPlayerMenuScript : tk2dButton
{
    public HUDIndividualPlayer2MenuController controller;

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
