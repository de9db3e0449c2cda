/*
 * Pressing this button down calls clickMedium on the preparationMenuController that Start fetched
 * from the assigned preparationMenu object.
 */
using UnityEngine;

public class mediumButtonPreparationMenu : tk2dButton
{
	public GameObject preparationMenu;
	preparationMenuController controller;
	
	void Start () 
	{
		controller = preparationMenu.transform.GetComponent <preparationMenuController> ();		
		
		base.Start();
	}
	
	// Update is called once per frame
	void Update () 
	{
		base.Update ();
	}
	
	void OnMouseDown()
	{
		controller.clickMedium ();
	}
}
