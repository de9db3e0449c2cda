/*
 * Tile flip flags on bits 24 and 25, which can be combined with bitwise OR.
 */
using System;

[Flags]
public enum tk2dTileFlags
{
	None = 0,
	FlipX = 0x01000000,
	FlipY = 0x02000000
}
