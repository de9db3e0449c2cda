/// <summary>
/// Failure reasons: no application installed, user cancelled, system version error or internal
/// exception.
/// </summary>
public enum InstaErrorCode
{	
	NO_APPLICATION_INSTALLED,
	USER_CANCELLED,	
	SYSTEM_VERSION_ERROR,
	INTERNAL_EXCEPTION
}
