/*
 * Drives the more-menu scenes. The social page shows messages cached in the siteData prefs. The
 * credits page reports stored counts to the message server and keeps its reply. The combined more
 * menu opens both pages as windows, and each test checks the URLs opened and that Back returns to
 * startmenu.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

public class MoreMenuTests : Play
{
	[Fact]
	public void SocialSharesShowsTheCachedMessagesAndGoesBack()
	{
		Start("moremenu_social", new Dictionary<string, string> { ["siteData1"] = "one ", ["siteData2"] = "two ", ["siteData3"] = "three " });
		Engine.RunSeconds(1);
		// The shown text joins siteData3, siteData1 and siteData2 in that order.
		Assert.Contains(GUI.Controls, c => c.Text == "three one two ");
		Step("click:social_facebook", "click:social_twitter", "click:game-home.example");
		Assert.Equal(3, Engine.UrlsOpened.Count);
		Assert.StartsWith("http://www.facebook.com/share.php", Engine.UrlsOpened[0]);
		Step("click:BackButton", "frames:1");
		Assert.Equal("startmenu", Application.loadedLevelName);
	}

	[Fact]
	public void CreditsReportStoreTheMessagesRefreshAndLink()
	{
		using var server = Server("a|b|c|d|e|f");
		Start("moremenu_credits", new Dictionary<string, string> { ["numofgluddlestored"] = "4" });
		RunUntil(() => PlayerPrefs.GetString("siteData4") != "");
		Assert.Contains("4 gluddles", server.Log.Single());
		// The reply parts a to e land in siteData0 to siteData4, and the sixth part is not stored.
		Assert.Equal(new[] { "a", "b", "c", "d", "e" }, Enumerable.Range(0, 5).Select(i => PlayerPrefs.GetString("siteData" + i)));
		var credits = GameObject.Find("Menu").GetComponent<MoreMenuScript_credits>();
		var texts = new HashSet<string> { credits.CreditText };
		// Only the text before and after five Refresh clicks is compared, and the test passes when
		// the two differ.
		for (int i = 0; i < 5; i++) Step("click:Refresh");
		texts.Add(credits.CreditText);
		Assert.True(texts.Count > 1);
		Step("click:If you like Gluddle, please rate it...", "click:Oi!");
		Assert.Equal(new[] { "http://itunes.apple.com/app/gluddle/idAPP_STORE_ID?mt=8", "http://oi.gluddle.example" }, Engine.UrlsOpened);
		Step("click:BackButton", "frames:1");
		Assert.Equal("startmenu", Application.loadedLevelName);
	}

	[Fact]
	public void TheMoreMenuOpensItsCreditsAndSocialWindows()
	{
		Start("moremenu", new Dictionary<string, string> { ["siteData3"] = "news" });
		Engine.RunSeconds(1);
		Step("click:Credits", "frames:1");
		Assert.Contains(GUI.Controls, c => c.Kind == "Window");
		// Rating opens one URL inside the credits window and social_more opens a second, so two
		// URLs are opened in all.
		Step("click:If you like Gluddle, please rate it...", "click:Back", "frames:1", "click:Social", "frames:1");
		Assert.Contains(GUI.Controls, c => c.Text == "news");
		Step("click:social_more", "click:Back", "frames:1", "click:Back", "frames:1");
		Assert.Equal(2, Engine.UrlsOpened.Count);
		Assert.Equal("startmenu", Application.loadedLevelName);
	}
}
