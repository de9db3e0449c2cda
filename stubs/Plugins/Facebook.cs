// Stand-in for the Facebook SDK for Unity (FB, FBResult, Facebook.HttpMethod): Login logs in at once and calls back,
// API answers without error; nothing leaves the machine. API calls are recorded in FB.ApiCalls.
using System.Collections.Generic;
using UnityEngine;

namespace Facebook
{
	public enum HttpMethod { GET, POST, DELETE }
}

public delegate void FacebookDelegate(FBResult result);
public delegate void InitDelegate();
public delegate void HideUnityDelegate(bool isGameShown);

public class FBResult
{
	public FBResult(string text, string error)
	{
		Text = text;
		Error = error;
	}

	public string Text { get; private set; }
	public string Error { get; private set; }
}

public static class FB
{
	// Each API call as "METHOD query".
	public static readonly List<string> ApiCalls = new List<string>();

	public static bool IsLoggedIn { get; private set; }

	public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity = null)
	{
		if (onInitComplete != null)
			onInitComplete();
	}

	public static void Login(string scope = "", FacebookDelegate callback = null)
	{
		IsLoggedIn = true;
		if (callback != null)
			callback(new FBResult("{}", null));
	}

	public static void Logout() { IsLoggedIn = false; }

	public static void API(string query, Facebook.HttpMethod method, FacebookDelegate callback = null, WWWForm formData = null)
	{
		ApiCalls.Add(method + " " + query);
		if (callback != null)
			callback(new FBResult("{\"id\":\"1\"}", null));
	}
}
