/*
 * Holds one chosen match setup as public serialized fields: court name, points to win, two player
 * names per team, the isIA team with its iaType, game mode, currentGame and gameType.
 */
using UnityEngine;

public class GameLoaderData : MonoBehaviour {
    [SerializeField] public string frontonName;
    [SerializeField] public int pointsToWin;
    [SerializeField] public string redPlayer;
    [SerializeField] public string bluePlayer;
    [SerializeField] public string redSecondPlayer;
    [SerializeField] public string blueSecondPlayer;
    [SerializeField] public TEAM isIA;
    [SerializeField] public IA_TYPES iaType;
    [SerializeField] public GAME_MODE gameMode;
    [SerializeField] public int currentGame;   
    [SerializeField] public GAME_TYPE gameType;
}
