// Starts the game at its splash and reads the player's input from standard input, one command a line:
//   press NAME | release | tap NAME | touch X Y | swipe X1 Y1 X2 Y2 | finger X Y | lift | key KEY | hold KEY | up KEY
//   button NAME | stick X Y | type TEXT | suspend | resume | load SCENE | wait SECONDS | screen | quit
//   (end of input = quit; KEY is a KeyCode name; NAME of button: HitNormal, HitHigh, HitLow, HitTwoSides)
// Settings: PELOTA_PLATFORM, a RuntimePlatform name (Android: as on a phone); PELOTA_ADVERTS, a folder that the
// adverts server stand-in serves as the game's adverts host.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		string adverts = Environment.GetEnvironmentVariable("PELOTA_ADVERTS");
		if (!string.IsNullOrEmpty(adverts))
			StandIn.HostRedirects["adverts.example"] = "127.0.0.1:" + new AdvertServer(adverts).Port;
		Game.Start(args.Length > 0 ? args[0] : null);
		string platform = Environment.GetEnvironmentVariable("PELOTA_PLATFORM");
		if (!string.IsNullOrEmpty(platform))
			Application.platform = (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), platform, true);
		string line;
		while ((line = Console.ReadLine()) != null && !StandIn.QuitRequested)
		{
			string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0 || w[0].StartsWith("#"))
				continue;
			try
			{
				if (!Run(w))
					break;
			}
			catch (Exception e)
			{
				Console.WriteLine("! " + line + ": " + e.Message);
			}
		}
		return 0;
	}

	private static bool Run(string[] w)
	{
		switch (w[0])
		{
			case "press": Game.Press(Rest(w)); Game.Frame(); break;
			case "release": Game.Release(); Game.Frame(); break;
			case "tap": Game.Tap(Rest(w)); break;
			case "touch": Game.Touch(F(w[1]), F(w[2])); break;
			case "swipe": Game.Swipe(F(w[1]), F(w[2]), F(w[3]), F(w[4])); break;
			case "finger": Game.FingerAt(F(w[1]), F(w[2])); break;
			case "lift": Game.Lift(); break;
			case "key": Game.KeyPress(Key(w[1])); break;
			case "hold": Game.Key(Key(w[1]), true); Game.Frame(); break;
			case "up": Game.Key(Key(w[1]), false); Game.Frame(); break;
			case "button": Game.Button(w[1]); break;
			case "stick": Game.Stick(F(w[1]), F(w[2])); Game.Frame(); break;
			case "type": GUI.TypedText = Rest(w); Game.Frame(); break;
			case "suspend": StandIn.Suspend(true); Game.Frame(); break;
			case "resume": StandIn.Suspend(false); Game.Frame(); break;
			case "load": Application.LoadLevel(Rest(w)); Game.Frame(); break;
			case "wait": Game.Run(F(w[1])); break;
			case "screen": Console.Write(Game.ScreenText()); break;
			case "quit": return false;
			default: Console.WriteLine("! unknown command " + w[0]); break;
		}
		return true;
	}

	private static string Rest(string[] w)
	{
		return string.Join(" ", w, 1, w.Length - 1);
	}

	private static float F(string s)
	{
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	private static KeyCode Key(string s)
	{
		return (KeyCode)Enum.Parse(typeof(KeyCode), s, true);
	}
}
