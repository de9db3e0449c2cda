/// <summary>
/// Four modes; None comes first, so it is the default value.
/// </summary>
public enum MovementTransferOnJump
{
	None, 
	InitTransfer, 
	PermaTransfer, 
	PermaLocked
}
