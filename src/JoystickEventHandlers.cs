/*
 * Callback signatures for joystick movement and for finger touch and lift events.
 */
using UnityEngine;

public delegate void JoystickMoveEventHandler(Vector3 relativeVector);
public delegate void FingerTouchedEventHandler();
public delegate void FingerLiftedEventHandler();
