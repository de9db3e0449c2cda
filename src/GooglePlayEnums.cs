/*
 * Leaderboard time span and scope, connection state and gender enums; the first two set explicit
 * integer values.
 */
using UnityEngine;

public enum GPBoardTimeSpan
{
  TODAY=0, 
  WEEK=1, 
  ALL_TIME=2  
}
public enum GPCollectionType
{
  GLOBAL=0,
  FRIENDS=1 
}
public enum GPConnectionState
{
	STATE_UNCONFIGURED,
	STATE_DISCONNECTED,
	STATE_CONNECTING, 
	STATE_CONNECTED
}
public enum GoogleGenger
{   	
  Female,
  Male,
  Unknown
}
