/// <summary>
/// Achievement kinds (standard or incremental) and visibility states (unlocked, revealed or
/// hidden).
/// </summary>
public enum GPAchievementType
{
	TYPE_STANDARD,
	TYPE_INCREMENTAL
}
public enum GPAchievementState
{	
	STATE_UNLOCKED, 
	STATE_REVEALED,	
	STATE_HIDDEN
}
