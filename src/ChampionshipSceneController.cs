/*
 * The ChampionshipScene step, reached from the championship player selection, from "continue
 * championship" and from the win menu's "next match". It shows the round to play and its court,
 * writes the round's opponents, court and level into GameLoaderData, and on the next button
 * starts the match in SceneDynamic.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ChampionshipSceneController : MonoBehaviour
{
	public tk2dTextMesh roundLabel;
	public tk2dTextMesh frontonLabel;
	public tk2dTextMesh oponentLabel;
	public tk2dTextMesh nextButtonLabel;
	public tk2dButton nextButton;

	// One entry a round, GlobalConstants.TOURNAMENT_GAMES of them; the courts follow the order
	// of the TOURNAMENT_IN_* texts.
	private static string[] roundNames = {"TOURNAMENT_FIRST_ROUND", "TOURNAMENT_SECOND_ROUND",
		"TOURNAMENT_THIRD_ROUND", "TOURNAMENT_FOUR_ROUND", "TOURNAMENT_FIVE_ROUND"};
	private static FRONTON_NAMES[] roundFrontons = {FRONTON_NAMES.BILBAO, FRONTON_NAMES.LOGRONO,
		FRONTON_NAMES.PAMPLONA, FRONTON_NAMES.BARCELONA, FRONTON_NAMES.SANSEBASTIAN};

	private GameLoaderData gameLoaderData;

	void Start ()
	{
		// A championship lost or left, or one that has not started a match yet, starts again
		// from its first round.
		if (!TournamentManager.isActive()) {
			TournamentManager.ResetTournament();
		}
		LoadGameLoaderData();

		int round = Tournament.Instance.nextMatch;
		ChooseOponents(round);
		gameLoaderData.frontonName = roundFrontons[round].ToString();
		gameLoaderData.iaType = (IA_TYPES)(round * 3 / GlobalConstants.TOURNAMENT_GAMES);
		gameLoaderData.gameType = GAME_TYPE.TOURNAMENT;
		gameLoaderData.currentGame = round;

		SetUpTextLabels(round);
		nextButton.ButtonPressedEvent += PlayMatch;
	}

	private void LoadGameLoaderData()
	{
		GameObject loaderData = GameObject.Find("GameLoaderData");
		if (loaderData == null) {
			loaderData = (GameObject)Instantiate(Resources.Load("Prefabs/Data/GameLoaderData"));
			loaderData.name = "GameLoaderData";
		}
		gameLoaderData = loaderData.GetComponent<GameLoaderData>();
		if (gameLoaderData.gameType != GAME_TYPE.TOURNAMENT) {
			// "Continue championship" after a restart or a friendly match: no championship pick
			// is in the data, so the human side comes back from the saved championship.
			Tournament tournament = Tournament.Instance;
			gameLoaderData.bluePlayer = tournament.bluePlayer;
			gameLoaderData.blueSecondPlayer = tournament.blueSecondPlayer;
			gameLoaderData.gameMode = tournament.gameMode;
			gameLoaderData.pointsToWin = tournament.pointsToWin;
		}
	}

	/**
	 * Walks PLAYER_NAMES forward from the human's player, as the selection menus do, over the
	 * players with a prefab that the human did not pick: the round's opponent is the (round+1)th.
	 * In COUPLE mode an opponent counts only with a partner, found as the couple menus do,
	 * and a pair only once.
	**/
	private void ChooseOponents(int round)
	{
		int playerId = (int)Enum.Parse(typeof(PLAYER_NAMES), gameLoaderData.bluePlayer, true);
		string partnerName = String.Empty;
		List<string> pairs = new List<string>();
		int found = -1;
		while (found < round) {
			playerId = (playerId + 1) % Enum.GetNames(typeof(PLAYER_NAMES)).Length;
			PlayerData oponent = OponentStats(playerId);
			if (oponent == null) {
				continue;
			}
			if (gameLoaderData.gameMode == GAME_MODE.COUPLE) {
				partnerName = FindPartner(oponent);
				string playerName = Enum.GetName(typeof(PLAYER_NAMES), playerId);
				if (partnerName == String.Empty || pairs.Contains(partnerName + playerName)) {
					continue;
				}
				pairs.Add(playerName + partnerName);
			}
			found++;
		}
		gameLoaderData.redPlayer = Enum.GetName(typeof(PLAYER_NAMES), playerId);
		gameLoaderData.redSecondPlayer = partnerName;
	}

	// The couple menus' rule: the same company, the other position; the first such player in
	// PLAYER_NAMES order.
	private string FindPartner(PlayerData oponent)
	{
		for (int partnerId = 0; partnerId < Enum.GetNames(typeof(PLAYER_NAMES)).Length; partnerId++) {
			PlayerData partner = OponentStats(partnerId);
			if (partner != null && !partner.position.Equals(oponent.position) && partner.company.Equals(oponent.company)) {
				return Enum.GetName(typeof(PLAYER_NAMES), partnerId);
			}
		}
		return String.Empty;
	}

	// Null for the human's players and for players with no prefab.
	private PlayerData OponentStats(int playerId)
	{
		String playerName = Enum.GetName(typeof(PLAYER_NAMES), playerId);
		if (playerName == gameLoaderData.bluePlayer || playerName == gameLoaderData.blueSecondPlayer) {
			return null;
		}
		return Resources.Load(GlobalResources.playerGameobjectPaths[(PLAYER_NAMES)playerId], typeof(PlayerData)) as PlayerData;
	}

	private void SetUpTextLabels(int round)
	{
		roundLabel.text = LocalizationHelper.LocalizeString(roundNames[round]).ToUpper();
		roundLabel.Commit();
		frontonLabel.text = LocalizationHelper.LocalizeString("TOURNAMENT_IN_" + gameLoaderData.frontonName).ToUpper();
		frontonLabel.Commit();
		oponentLabel.text = RealName(gameLoaderData.redPlayer);
		if (gameLoaderData.redSecondPlayer != String.Empty) {
			oponentLabel.text += " - " + RealName(gameLoaderData.redSecondPlayer);
		}
		oponentLabel.Commit();
		nextButtonLabel.text = LocalizationHelper.LocalizeString("RESULTS_SCENE_NEXT_GAME").ToUpper();
		nextButtonLabel.Commit();
	}

	private string RealName(string playerName)
	{
		return PlayerNames.GetPlayerRealName((PLAYER_NAMES)Enum.Parse(typeof(PLAYER_NAMES), playerName));
	}

	public void PlayMatch(tk2dButton button)
	{
		TournamentManager.startMatch(gameLoaderData);
		DontDestroyOnLoad(gameLoaderData.gameObject);
		Fadeout();
		Application.LoadLevel("SceneDynamic");
	}

	private void Fadeout()
	{
		iTween.CameraFadeAdd();
		iTween.CameraFadeFrom(0.2f, 1f);
	}
}
