// Contacts (in progress).
using UnityEngine;

public static class Contacts
{
	public static void Check() { }
}
