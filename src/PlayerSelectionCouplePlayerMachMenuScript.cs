/// <summary>
/// Lógica del botón de selección de jugador
/// </summary>

using UnityEngine;

public class PlayerSelectionCouplePlayerMachMenuScript : tk2dButton
{

    public HUDCouplePlayerMachMenuController controller;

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
