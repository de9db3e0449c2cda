/*
 * Holds text meshes for a name, a level name and four player names; Start and Update do nothing.
 */
using UnityEngine;

public class FrontonChargeScreenTextLabelController : MonoBehaviour {

    public tk2dTextMesh frontonName;
    public tk2dTextMesh LevelName;

    public tk2dTextMesh player1Name;
    public tk2dTextMesh player2Name;
    public tk2dTextMesh player3Name;
    public tk2dTextMesh player4Name;

	void Start () {
	
	}
	
	void Update () {
	
	}
}
