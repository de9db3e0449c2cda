/*
 * Four profile image size options, with lowercase member names.
 */
using UnityEngine;


public enum FacebookProfileImageSize
{
	large,
	normal,
	small,
	square
}
