/*
 * Gives a player model a team shirt. It loads the body texture by player name and team, and
 * assigns it to every material instance whose lowercased name contains "_body (instance)".
 */
using UnityEngine;

public class TeamSelection : MonoBehaviour {

	public void ChangeTshirtTexture(TEAM textureTeam, PLAYER_NAMES playerName){
		Texture2D newPlayerTexture = (Texture2D)Resources.Load ("CharacterModels/"+playerName.ToString()+"/textures/body/"+playerName.ToString()+"_Body_"+textureTeam.ToString()+"_DIF");
		foreach (Material material in renderer.materials) {
			string name = material.name.ToLower();
			if(name.Contains("_body (instance)")){
				material.mainTexture = newPlayerTexture;
			}
		}
	}
}
