/*
 * Checks the menu scene: starting a scene by build index, quitting with escape, the store and
 * privacy links, the scroll position and settings that come back after a reload, and the stored
 * first start. Each test starts a Host with Play.Start and compares what typed lines print, or
 * what PlayerPrefs and Screen hold, with what the menu should do.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void TheMenuStartsASceneByItsBuildIndexAndBackQuits()
	{
		Host h = Play.Start("load menu");
		// Only the first two printed lines are compared: the level request and the loaded scene.
		Assert.Equal(new[] { "load level 3", "loaded shotgun" }, h.Type("call menu StartScrene 3").Take(2));
		Assert.NotNull(GameObject.Find("shellbox"));
		h.Type("load menu");
		// Run gives false for the escape key, and the last log line is quit.
		Assert.False(h.Run("key escape"));
		Assert.Equal("quit", h.Log.Last());
	}

	[Fact]
	public void TheLinksOpenTheStoreAndThePrivacyPage()
	{
		Host h = Play.Start("load menu");
		Assert.Equal(new[] { "open url market://search?q=pub:Sample Studio", "open url market://details?id=com.example.gunsimulator", "open url https://privacy.example/" },
			h.Type("call menu MoreApps", "call menu RateApp", "call menu OpenLinkPrivacy"));
	}

	[Fact]
	public void TheScrollPositionIsBackAfterAReload()
	{
		Host h = Play.Start("load menu", "slide Canvas/Scrollbar 0.4", "load menu");
		// A scrollbar slid to 0.4 is at 0.4 again after the reload, and the value is saved under
		// ScrollBar.
		Assert.Contains("value 0.4", h.Show("Canvas/Scrollbar"));
		Assert.Contains("pref ScrollBar = 0.4", h.Type("prefs"));
	}

	[Fact]
	public void TheFirstStartIsStoredAndTheWaitIsStillInForce()
	{
		Host h = Play.Start("load menu");
		List<string> prefs = h.Type("prefs");
		// Exactly one vrmeme pref is stored at the first start, and the reload below must not add
		// another.
		Assert.Single(prefs, l => l.StartsWith("pref vrmeme = "));
		int first = PlayerPrefs.GetInt("vrmeme");
		h.Type("load menu");
		int now = int.Parse(DateTime.Now.ToString("yyyyMMddHH"));
		// The expected count is first + 24 - now, with now read as the digits yyyyMMddHH; if first
		// equals now, the line is ceka se = 24.
		Assert.Equal(new[] { "log ceka se = " + (first + 24 - now) }, h.Type("call menu TimeToUnlock"));
		Assert.DoesNotContain(h.Type("prefs"), l => l.StartsWith("pref showed"));
		Assert.False(Screen.autorotateToLandscapeRight);
		// Screen Rotation, turned on in the rifle scene, is still in force after the menu loads.
		h.Type("load rifle", "toggle \"Canvas/menu/Screen Rotation\" on", "load menu");
		Assert.True(Screen.autorotateToLandscapeRight);
	}
}
