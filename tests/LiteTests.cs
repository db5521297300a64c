using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

public class LiteTests : Play
{
	/// <summary>
	/// Builds prefs holding only LiteVersion: 1 gives the lite game and 0 the full one, as the
	/// offer tests show.
	/// </summary>
	static Dictionary<string, string> Lite(int lite) => new Dictionary<string, string> { ["LiteVersion"] = lite.ToString() };

	[Fact]
	public void OnAndroidTheLiteOfferAsksToBuyAndRestoreAndAnUnpaidPlayerStaysLite()
	{
		Start("askformorelevels2", Lite(1), RuntimePlatform.Android);
		Engine.RunSeconds(1);
		// Buying requests the single product levelupg, and Restore with nothing bought only logs
		// that fact.
		Step("click:Buy Full Version!", "click:Restore");
		Assert.Equal(new[] { "levelupg" }, AndroidPurchases.Requested);
		Assert.Contains("[billing] restore: nothing bought", Engine.Lines);
		// Two more seconds let the purchase check run, so an unpaid player keeps LiteVersion at 1
		// and stays on the offer scene.
		Engine.RunSeconds(2);
		Assert.Contains("Set LiteVersion ON!", Engine.Lines);
		Assert.Equal(1, PlayerPrefs.GetInt("LiteVersion"));
		Assert.Equal("askformorelevels2", Application.loadedLevelName);
	}

	[Fact]
	public void OnIPhoneTheLiteOfferLinksToTheAppStore()
	{
		Start("askformorelevels", Lite(1), RuntimePlatform.IPhonePlayer);
		Step("click:Go to Gluddle in the Appstore!");
		Assert.Equal("http://itunes.apple.com/app/gluddle/idYOUR_APP_ID?mt=8", Engine.UrlsOpened.Single());
	}

	[Fact]
	public void TheFullVersionCongratulatesTweetsAndGoesBackToTheCredits()
	{
		Start("askformorelevels", Lite(0), RuntimePlatform.Android);
		Assert.Contains(GUI.Controls, c => c.Text.StartsWith("Congratulations!"));
		Step("click:Tweet and request more levels!");
		Assert.StartsWith("https://twitter.com/intent/tweet", Engine.UrlsOpened.Single());
		Step("click:BackButton", "frames:1");
		Assert.Equal("moremenu_credits", Application.loadedLevelName);
	}

	[Fact]
	public void OnAnOldDeviceBackGoesThroughTheTransfer()
	{
		Start("askformorelevels_gen3", new Dictionary<string, string> { ["OldDevice"] = "1" });
		Step("click:BackButton", "frames:1");
		Assert.Equal("transfer_olddevice", Application.loadedLevelName);
		Assert.Equal("moremenu_credits_gen3", PlayerPrefs.GetString("GotoLevel"));
	}

	[Fact]
	public void TheOfferReportsTheStoredGluddlesAndOisAndKeepsFiveMessages()
	{
		using var server = Server("1|2|3|4|5|6");
		Start("askformorelevels", new Dictionary<string, string> { ["numofgluddlestored"] = "3", ["numofoistored"] = "7" });
		// The test waits on siteData4 because it is the last slot filled. The reply's first five
		// parts go to siteData0 through siteData4, so siteData4 holds 5 and the sixth part is
		// dropped.
		RunUntil(() => PlayerPrefs.GetString("siteData4") != "");
		Assert.Equal("[message server] internetmessage.php: 3 gluddles, 7 bulls/ois played", server.Log.Single());
		Assert.Equal(0, PlayerPrefs.GetInt("numofoistored"));
		Assert.Equal("5", PlayerPrefs.GetString("siteData4"));
	}

	/// <summary>
	/// An empty redirect goes on to the level. LevelSelect opens the level select, and on an old
	/// device it opens the transfer scene first with GotoLevel set to the gen3 level select.
	/// </summary>
	[Theory]
	[InlineData("", 0, "level3_0011_simplestone", null)]
	[InlineData("LevelSelect", 0, "levelselect_final", null)]
	[InlineData("LevelSelect", 1, "transfer_olddevice", "levelselect_final_gen3")]
	public void OnceTheStoreSaysBoughtCheckIfBoughtUnlocksAndGoesOn(string redirect, int oldDevice, string next, string gotoLevel)
	{
		Start("askformorelevels2", new Dictionary<string, string> { ["LiteVersion"] = "1", ["BuyRedirect"] = redirect, ["OldDevice"] = oldDevice.ToString() }, RuntimePlatform.Android);
		Engine.RunSeconds(1);
		Assert.Equal("askformorelevels2", Application.loadedLevelName);
		AndroidPurchases.TestMarkBought("levelupg");
		Engine.RunSeconds(0.5f);
		Assert.Equal(0, PlayerPrefs.GetInt("LiteVersion"));
		Assert.Equal(next, Application.loadedLevelName);
		if (gotoLevel != null) Assert.Equal(gotoLevel, PlayerPrefs.GetString("GotoLevel"));
	}

	[Theory]
	[InlineData(false, 1, 21)]
	[InlineData(true, 0, 117)]
	public void OnAndroidTheLevelSelectFollowsThePurchase(bool bought, int lite, int rows)
	{
		// The purchase is marked before Start so the level select sees it as it loads. With
		// MaxLevel at 200, a bought game shows 117 rows and an unbought one shows 21.
		if (bought) AndroidPurchases.TestMarkBought("levelupg");
		Start("levelselect_final", new Dictionary<string, string> { ["MaxLevel"] = "200" }, RuntimePlatform.Android);
		Assert.Equal(lite, PlayerPrefs.GetInt("LiteVersion"));
		Assert.Equal(rows, GameObject.Find("Menu").GetComponent<GUITouchScroll>().numRows);
	}

	[Fact]
	public void LiteMenusReportToTheLitePage()
	{
		using var server = Server("hi");
		Start("startmenu", Lite(1));
		// Each lite menu sends its own report to internetmessage2.php, so loading the credits
		// scene adds a second log entry.
		RunUntil(() => server.Log.Count == 1);
		Assert.StartsWith("[message server] internetmessage2.php", server.Log[0]);
		Application.LoadLevel("moremenu_credits");
		RunUntil(() => server.Log.Count == 2);
		Assert.StartsWith("[message server] internetmessage2.php", server.Log[1]);
	}
}
