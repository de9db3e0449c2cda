/*
 * Screen anchor enums; ScreenPosition lists a 3x3 grid row by row, so its value is row*3+column,
 * and Right is 1*3+2 = 5.
 */
using UnityEngine;


public enum ScreenPosition
{
	UpperLeft,UpperMiddle,UpperRight,
	Left,Middle,Right,
	LowerLeft,LowerMiddle,LowerRight
}
public enum PlacementSnap
{
	leftTop,
	leftBottom,
	rightTop,
	rightBottom
}
