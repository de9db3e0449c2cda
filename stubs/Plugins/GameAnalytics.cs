// Stand-in for the GameAnalytics Unity SDK (GA, GA_Queue, GA_Submit, GA_ServerFieldTypes): queued items are kept in
// GA_Queue.Items; nothing is sent.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class GA
{
	public static void LogWarning(string msg) { Debug.LogWarning(msg); }
}

public static class GA_Submit
{
	public enum CategoryType { GA_User }
}

public static class GA_Queue
{
	public class Item
	{
		public Hashtable Parameters;
		public GA_Submit.CategoryType Type;
		public bool Stack;
	}

	public static readonly List<Item> Items = new List<Item>();

	public static void AddItem(Hashtable parameters, GA_Submit.CategoryType type, bool stack)
	{
		Items.Add(new Item { Parameters = parameters, Type = type, Stack = stack });
	}
}

public static class GA_ServerFieldTypes
{
	public enum FieldType
	{
		Gender, Birth_year, Friend_Count, Ios_id, Android_id, Platform, Device, Os, OsVersion, Sdk, InstallPublisher,
		InstallSite, InstallCampaign, InstallAdgroup, InstallAd, InstallKeyword, FacebookID, AndroidAdID
	}

	// Server field name of each type: its name in lower case.
	public static readonly Dictionary<FieldType, string> Fields = new Dictionary<FieldType, string>();

	static GA_ServerFieldTypes()
	{
		foreach (FieldType type in Enum.GetValues(typeof(FieldType)))
			Fields[type] = type.ToString().ToLowerInvariant();
	}
}
