/*
 * Static helpers over the values of an enum type T, read through Enum.GetValues.
 */
using UnityEngine;
using System;

internal static class EnumUtils {
	
	/// <summary>
	/// A generic method to produce an enum member from a random number between 0 and the length of the enumerableMembers array
	/// </summary>
	/// <typeparam name="T">Generic Enum Member</typeparam>
	/// <returns>A generic member from the MyEnum Enum class</returns>
	public static T GetRandomEnum<T>() {
        Array enumerableMembers = Enum.GetValues(typeof(T));
		// Random.Range with int arguments leaves out the maximum, so with 4 members the index is 0
		// to 3 and every member can come up.
		return (T)enumerableMembers.GetValue(UnityEngine.Random.Range(0, enumerableMembers.Length));
	}
	
	public static Array GetEnumArrayForType<T>() {
        return Enum.GetValues(typeof(T));
	}
}
