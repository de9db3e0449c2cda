// Banners from the adverts server stand-in, sharing on the win menu, analytics, MD5, the old menus.
using System;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

public class NetworkTests : IDisposable
{
	/// <summary>
	/// xUnit builds a new instance for each test and calls Dispose after it, so the host mapping
	/// that Serve put in StandIn.HostRedirects is removed before the next test runs.
	/// </summary>
	public void Dispose() { StandIn.HostRedirects.Remove("adverts.example"); }

	/// <summary>
	/// Each call makes a new, empty folder under the system temp path, named with a GUID in "N"
	/// form (32 hex digits, no dashes), so no two tests share cached files.
	/// </summary>
	static string Temp()
	{
		string d = Path.Combine(Path.GetTempPath(), "pelota-net-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(d);
		return d;
	}

	// A PNG header of the given width, enough for LoadImage.
	static byte[] Png(int width)
	{
		byte[] b = { 0x89, (byte)'P', (byte)'N', (byte)'G', 13, 10, 26, 10, 0, 0, 0, 13, (byte)'I', (byte)'H', (byte)'D', (byte)'R', 0, 0, 0, 0, 0, 0, 0, 1 };
		// The cast keeps only the low eight bits, so a width of 256 would be stored as 0; the
		// tests pass only 2 and 3.
		b[19] = (byte)width;
		return b;
	}

	// The adverts server on a folder holding the list (Version, banners key=file) and the images 2 and 3 pixels wide.
	static AdvertServer Serve(string site, string version)
	{
		AdvertServer server = new AdvertServer(site);
		StandIn.HostRedirects["adverts.example"] = "127.0.0.1:" + server.Port;
		File.WriteAllBytes(Path.Combine(site, "top.png"), Png(2));
		File.WriteAllBytes(Path.Combine(site, "bottom.png"), Png(3));
		SetList(site, version);
		return server;
	}

	static void SetList(string site, string version)
	{
		string url = "http://adverts.example/";
		// LEFT_BANNER has an empty Url, and the court tests expect its material to stay without a
		// texture, which they report as width 0.
		File.WriteAllText(Path.Combine(site, "banners"), "<Advert><Version>" + version + "</Version><Banners>"
			+ "<Banner><KeyName>top_banner</KeyName><Url>" + url + "top.png</Url></Banner>"
			+ "<Banner><KeyName>LEFT_BANNER</KeyName><Url></Url></Banner>"
			+ "<Banner><KeyName>BOTTOM_BANNER</KeyName><Url>" + url + "bottom.png</Url></Banner></Banners></Advert>");
	}

	static void Until(Func<bool> done)
	{
		// The loop polls up to 500 times, advancing one engine frame and sleeping 2 ms each time;
		// the final Assert fails the test if the condition never comes true.
		for (int i = 0; i < 500 && !done(); i++) { Game.Frame(); Thread.Sleep(2); }
		Assert.True(done());
	}

	// The match's court, whose banner mesh carries ShowAdvert; the banner widths once two are shown.
	static int[] Court(string data)
	{
		Game.Start(data);
		Application.LoadLevel("empty");
		Game.Frame();
		GameObject court = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Prefabs/Frontones/BILBAO"));
		Renderer r = court.transform.Find("Banners").renderer;
		// Only the top and bottom banners get textures, so the wait is for two; waiting for three
		// would always time out.
		Until(() => r.materials.Count(m => m.mainTexture != null) == 2);
		// Widths come in the renderer's material order, with an empty material as 0, which gives
		// {2, 0, 3} here.
		return r.materials.Select(m => m.mainTexture == null ? 0 : m.mainTexture.width).ToArray();
	}

	[Fact]
	public void N1_BannersComeFromTheAdvertsServerThenFromTheCache()
	{
		string data = Temp(), site = Temp();
		using (AdvertServer server = Serve(site, "1"))
		{
			Assert.Equal(new[] { 2, 0, 3 }, Court(data));
			// Requests are sorted ordinally, so the order in which downloads finish does not
			// matter; the banner with an empty Url adds no request.
			Assert.Equal(new[] { "banners", "bottom.png", "top.png" }, server.Requests.OrderBy(p => p, StringComparer.Ordinal));
			foreach (string f in new[] { "banners.xml", "top.png", "bottom.png" })
				Assert.True(File.Exists(Path.Combine(data, "advert", f)));

			// The second court uses the same data folder, and the count stays at 3, so the list
			// and both images came from the cache.
			Assert.Equal(new[] { 2, 0, 3 }, Court(data));
			Assert.Equal(3, server.Requests.Count);
		}
	}

	[Fact]
	public void N2_AHigherListVersionClearsTheBannerCache()
	{
		string data = Temp(), site = Temp(), advert = Path.Combine(data, "advert");
		using (AdvertServer server = Serve(site, "1"))
		{
			Court(data);
			// With version "1" the cached list matches and top.png stays; with "1.5" banners.xml
			// is rewritten and the cached images are removed.
			foreach (string version in new[] { "1", "1.5" })
			{
				SetList(site, version);
				GameObject check = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Prefabs/Banners/CheckBannersVersion"));
				// The check has ended once its ImageListDownloader component is gone.
				Until(() => check.GetComponent<ImageListDownloader>() == null);
				Assert.Contains(version + "</Version>", File.ReadAllText(Path.Combine(advert, "banners.xml")));
				Assert.Equal(version == "1", File.Exists(Path.Combine(advert, "top.png")));
			}
		}
	}

	[Fact]
	public void M17_ShareOnTwitterThenFacebookFromTheWinMenu()
	{
		Game.Start(Temp());
		// The player is logged out first, so the later IsLoggedIn check shows that sharing on
		// Facebook logged in.
		FB.Logout();
		UnityEngine.Object.Instantiate(Resources.Load("Prefabs/menu/winMenu"));
		Game.Frame();
		Func<string, bool> shown = n => GameObject.Find(n) != null;
		// The counts taken here let Skip pick out only the posts and calls made by this test.
		int tweets = SPTwitter.Posts.Count, calls = FB.ApiCalls.Count;

		Game.Tap("ShareTwitter");
		Assert.True(shown("TwitterFeed") && shown("ShareFacebook") && !shown("ShareTwitter"));
		// What the player types, cut at the tweet's 140 characters.
		GUI.TypedText = "Won " + new string('!', 200);
		Game.Frame();
		Game.Tap("TwitterFeedPost");
		// The 4 characters of "Won " plus 136 marks make 140.
		Assert.Equal("Won " + new string('!', 136), SPTwitter.Posts.Skip(tweets).Single());
		Assert.True(!shown("TwitterFeed") && shown("ShareFacebook") && !shown("ShareTwitter"));

		Game.Tap("ShareFacebook");
		Assert.True(shown("FacebookFeed") && !shown("ShareFacebook") && FB.IsLoggedIn);
		Game.Tap("FacebookFeedPost");
		Assert.Equal("POST me/photos", FB.ApiCalls.Skip(calls).Single());
		Assert.True(!shown("FacebookFeed") && !shown("ShareFacebook") && !shown("ShareTwitter"));
	}

	[Fact]
	public void N3_NewUserQueuesOnlyTheValuesItHas()
	{
		int queued = GA_Queue.Items.Count;
		// The first call must queue nothing, because Single fails unless exactly one item follows
		// the earlier count.
		new GA_User().NewUser(GA_User.Gender.Unknown, 0, null);
		new GA_User().NewUser(GA_User.Gender.Female, 0, 0, null, "a1", null, null, null, null, null, "");
		GA_Queue.Item item = GA_Queue.Items.Skip(queued).Single();
		Assert.Equal(GA_Submit.CategoryType.GA_User, item.Type);
		// The null arguments are left out, the empty string is kept as "androidadid:", and Female
		// is sent as "F".
		Assert.Equal(new[] { "android_id:a1", "androidadid:", "friend_count:0", "gender:F" },
			item.Parameters.Keys.Cast<string>().Select(k => k + ":" + item.Parameters[k]).OrderBy(s => s, StringComparer.Ordinal));
	}

	[Fact]
	public void N4_Md5SumGivesTheLowercaseHexDigest()
	{
		// The expected value is the MD5 of "abc" as 32 lowercase hex digits, so an uppercase
		// result fails.
		Assert.Equal("900150983cd24fb0d6963f7d28e17f72", MD5Wrapper.Md5Sum("abc"));
	}

	[Fact]
	public void M18_OldSelectionScreenSlidesInPicksTeamAndDifficultyAndPlays()
	{
		Game.Start(Temp());
		Application.LoadLevel("menuSeleccion");
		Game.Frame();
		// The difficulty buttons come down from above the screen, then the team buttons slide in.
		GameObject.Find("DifficultyButton").transform.localPosition = new Vector3(-518.71f, 1000f, -289.3127f);
		Game.Run(1);
		Assert.Equal(new Vector3(211.0923f, -3.993439f, -290.4425f), GameObject.Find("TeamButton").transform.localPosition);
		Game.Tap("BotonStart");
		Assert.Equal(0f, GameObject.Find("MenuSeleccion").transform.position.x);
		Game.Tap("BotonRojo");
		Game.Tap("BotonEasy");
		Game.Run(1);
		Func<string, string> sprite = n => GameObject.Find(n).GetComponent<tk2dSprite>().CurrentSprite.name;
		// Tapping red and easy marks those two buttons as selected and leaves blue and medium
		// unselected.
		Assert.Equal(new[] { "botón-red-seleccionado", "botón-blue-sin-seleccionar", "botón-easy-seleccionado", "botón-medium-sin-seleccionar" },
			new[] { "BotonRojo", "BotonAzul", "BotonEasy", "BotonMedium" }.Select(sprite));
		Game.Tap("BotonPlay");
		Assert.Equal("SceneDynamic", Application.loadedLevelName);
	}

	[Fact]
	public void M19_OldInGameMenusSlideInRestartAndLeave()
	{
		Game.Start(Temp());
		Application.LoadLevel("oldGameMenus");
		Game.Run(2);
		Assert.Equal(802.678f, GameObject.Find("PauseButton").transform.localPosition.y);
		Assert.Equal(new Vector3(363.6f, 85f, 0f), GameObject.Find("TryAgain").transform.localPosition);
		Assert.True(GameObject.Find("PauseBackground") == null && GameObject.Find("BackgroundLose") != null && GameObject.Find("BackgroundWin") == null);
		GameObject before = GameObject.Find("PauseButton");
		// Setting timeScale to 0 checks that Restart puts it back to 1; before == null uses
		// Unity's check for a destroyed object, so the old pause button must have been replaced.
		Time.timeScale = 0;
		Game.Tap("Restart");
		Assert.True(Time.timeScale == 1 && before == null && GameObject.Find("PauseButton") != null);
		Game.Tap("Menu");
		Assert.Equal("principalMenu", Application.loadedLevelName);
	}

	[Fact]
	public void N5_GetGameObjectFromChildrenFindsADeepChildByPartOfItsName()
	{
		Game.Start(Temp());
		GameObject player = new GameObject("Irujo"), hand = new GameObject("Bip01 HumanRArmDigit43");
		hand.transform.parent = new GameObject("Hips").transform;
		hand.transform.parent.parent = player.transform;
		// The hand is a grandchild of player, and the search matches part of its name whatever the
		// case; a name that no child has gives null.
		Assert.Same(hand, GameObjectUtils.GetGameObjectFromChildren(player, "humanrarmdigit43"));
		Assert.Null(GameObjectUtils.GetGameObjectFromChildren(player, "Trophy"));
	}
}
