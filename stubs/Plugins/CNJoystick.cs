// Stand-in for the CN Controls joystick (CNJoystick): only the project's static flag gameIsActive, which nothing sets
// false, so it starts true.
using UnityEngine;

public class CNJoystick : MonoBehaviour
{
	public static bool gameIsActive = true;
}
