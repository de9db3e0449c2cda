/*
 * Declares the callback signature for button presses, which receives the pressed button's name.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Runtime.CompilerServices;
using Random = UnityEngine.Random;

public delegate void GameButtonPressedHandler(string buttonName);
