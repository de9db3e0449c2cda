/*
 * Joins two pieces of a file path with the platform's separator, as System.IO.Path.Combine does.
 */
using System.IO;

public static class PathCombiner
{
	public static string Combine(string a, string b)
	{
		return Path.Combine(a, b);
	}
}
