/*
 * Replaces itself with the main-menu prefab that matches tournament state: principalmenu when no
 * tournament is active, principalmenu2 otherwise.
 */
using UnityEngine;

public class SelectPrincipalMenuPrefab : MonoBehaviour {

	
	void Awake () 
	{
		
		// Destroy takes effect only at the end of the frame, so the instantiation below still
		// runs.
		Destroy(this.gameObject);

                if (!TournamentManager.isActive())
                {
                    Instantiate(Resources.Load("prefabs/menu/principalmenu"));
                }
                else
                {
                    Instantiate(Resources.Load("prefabs/menu/principalmenu2"));
                }	
	}
}
