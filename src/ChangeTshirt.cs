/*
 * Dresses a character model in a team's shirt: every renderer under the model gets the body
 * texture of that player and team through TeamSelection.ChangeTshirtTexture.
 */
using UnityEngine;

public static class ChangeTshirt {

	public static void Change(TEAM team, PLAYER_NAMES playerName, GameObject model) {
		foreach (Renderer bodyRenderer in model.GetComponentsInChildren<Renderer>()) {
			TeamSelection teamSelection = bodyRenderer.GetComponent<TeamSelection>();
			if (teamSelection == null) {
				teamSelection = bodyRenderer.gameObject.AddComponent<TeamSelection>();
			}
			teamSelection.ChangeTshirtTexture(team, playerName);
		}
	}
}
