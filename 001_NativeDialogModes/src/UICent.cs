/*
 * Usings only; the button-press callback GameButtonPressedHandler is declared in ButtonInputController.cs.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Runtime.CompilerServices;
using Random = UnityEngine.Random;

