// Stands in for the "SceneDynamic" scene (in progress).
using UnityEngine;

public static class Match
{
	public static void Register() { }
}
