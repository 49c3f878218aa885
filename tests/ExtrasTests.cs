/*
 * Checks the weapon scene's extras through the log: the customize panel, attachments and camo
 * choices that come back at the next load, the zoom, the lamp, the sliding cover and the shell
 * sounds. Each test starts its own Host with Play.Start and types command lines through Play.Type,
 * which fails on any printed line that starts with exception or ?. It then compares the lines
 * printed, or the last line of a show command, with what the scene should log. Saved choices
 * outlast a load because the prefs stub keeps them in static memory for the whole run.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ExtrasTests
{
	[Fact]
	public void TheCustomizePanelOpensClosesBlocksTouchAndATabTwiceCloses()
	{
		// The wait and the drag on rep rack the rifle, so that the last tap on ok can fire.
		Host h = Play.Start("load rifle", "wait 0.5", "drag rep -10 0");
		List<string> open = h.Type("click Canvas/build");
		// The exact order matters: the animator gets data 1 and show 0, then the options button is
		// turned off and the status panel is hidden.
		Assert.Equal(new[] { "animator customize: data = 1", "animator customize: show = 0", "options off", "hidden status" }, open);
		Assert.Contains("Canvas/options is off", h.Type("click Canvas/options"));
		// While the panel is open, taps on the trigger and the magazine and a rack print nothing
		// at all.
		Assert.Empty(h.Type("tap ok", "tap magazin", "drag rep -10 0"));
		// Choosing tab 2 and then tab 3 sets show to that tab, but choosing tab 3 a second time
		// sets show back to 0, which closes it.
		Assert.Equal(new[] { "animator customize: show = 2", "animator customize: show = 3", "animator customize: show = 0" },
			h.Type("call Canvas/customize AnimSetInt 2", "call Canvas/customize AnimSetInt 3", "call Canvas/customize AnimSetInt 3"));
		// A second click on build undoes the opening in reverse: data 0, options back on, status
		// shown again.
		Assert.Equal(new[] { "animator customize: data = 0", "options on", "shown status" }, h.Type("click Canvas/build"));
		Assert.Contains("sound fire", h.Type("tap ok"));
	}

	[Fact]
	public void AttachmentsSlideOnAndOffAndTheLastChoiceIsBackAtTheNextLoad()
	{
		// Each attachment call starts a slide, and the 0.6 s wait lets the slides finish before
		// the positions are read.
		Host h = Play.Start("load rifle", "wait 0.5", "drag rep -10 0",
			"call attachments ObjectOne", "call attachments ObjectFour", "call attachments IronRotate", "wait 0.6");
		Assert.Contains("position (0, 2.6, 0)", h.Show("parts/scope"));
		Assert.Contains("position (-3, 2, 0)", h.Show("parts/stock"));
		Assert.EndsWith("rotation z 90", h.Show("parts/ironrear"));
		// DiableItem4 is called twice, and the stock still ends at one place, (-9, 2, 0).
		h.Type("call attachments DiableItem2", "call attachments DiableItem4", "call attachments DiableItem4", "call attachments DiableItemIron", "wait 0.6");
		Assert.Contains("position (-9, 2, 0)", h.Show("parts/stock"));
		Assert.EndsWith("rotation z 0", h.Show("parts/ironrear"));
		Assert.Contains("position (0.5, -5, 0)", h.Show("parts/grip"));
		h.Type("call attachments ItemSilencer", "wait 0.6");
		// With the silencer on, a shot plays only the silenced sound and shows no muzzle flash.
		List<string> shot = h.Type("tap ok");
		Assert.Contains("sound fire silence", shot);
		Assert.DoesNotContain("sound fire", shot);
		Assert.DoesNotContain("particles flash", shot);
		// After SpecalCase, a load brings the silencer, the bipod and the scope back at their
		// saved places.
		h.Type("call attachments SpecalCase", "load rifle", "wait 0.6", "drag rep -10 0");
		Assert.Contains("position (4.5, 2, 0)", h.Show("parts/silencer"));
		Assert.Contains("position (2.5, 1.2, 0)", h.Show("parts/bipod"));
		Assert.Contains("position (0, 5, 0)", h.Show("parts/scope"));
		Assert.Contains("sound fire silence", h.Type("tap ok"));
		// Taking the silencer and the special item off brings the normal fire sound back.
		h.Type("call attachments ItemSilencer", "call attachments DiableItem5Spec", "wait 0.6");
		Assert.Contains("sound fire", h.Type("tap ok"));
		// Only the stored values are checked here; the test does not read what they stand for.
		Assert.Contains("pref m4 = 112", h.Type("prefs"));
		Assert.Contains("pref m4 special = 77", h.Type("prefs"));
	}

	[Fact]
	public void CamoObjectsAndButtonsAreBackAsSavedAtTheNextLoad()
	{
		Host h = Play.Start("load rifle");
		// A first load shows the black camo and a zoom-in button that cannot be pressed.
		Assert.EndsWith("sprite black", h.Show("parts/body"));
		Assert.EndsWith("interactable False", h.Show("Canvas/customize/zoomin"));
		// Each call flips both zoom buttons, so two calls bring them back to off.
		Assert.Equal(new[] { "zoomin on", "zoomout on" }, h.Type("call scopebuttons SetButtonsInteractable"));
		Assert.Equal(new[] { "zoomin off", "zoomout off" }, h.Type("call scopebuttons SetButtonsInteractable"));
		// Camo 1 comes back as desert after the load; the look saved as 2 shows the holo and hides
		// the red dot.
		h.Type("call parts/body SaveCamo 1", "call looks SaveGM 2", "call attachments ObjectOne", "call attachments ItemSilencer");
		h.Type("load rifle");
		Assert.EndsWith("sprite desert", h.Show("parts/body"));
		Assert.Contains("active False", h.Show("parts/reddot"));
		Assert.Contains("active True", h.Show("parts/holo"));
		Assert.Contains("active True", h.Show("parts/mount"));
		Assert.EndsWith("interactable False", h.Show("Canvas/customize/zoomin"));
		// Switching the red dot and calling ObjectOne and SpecalCase gives, after the next load,
		// the red dot, the legs and a zoom-in button that can be pressed.
		h.Type("call looks OnOff parts/reddot", "call attachments ObjectOne", "call attachments SpecalCase");
		h.Type("load rifle");
		Assert.Contains("active True", h.Show("parts/reddot"));
		Assert.Contains("active False", h.Show("parts/holo"));
		Assert.Contains("active True", h.Show("parts/legs"));
		Assert.EndsWith("interactable True", h.Show("Canvas/customize/zoomin"));
		// Switching the red dot once more and taking the special item off hides both at the next
		// load.
		h.Type("call looks OnOff parts/reddot", "call attachments DiableItem5Spec", "load rifle");
		Assert.Contains("active False", h.Show("parts/reddot"));
		Assert.Contains("active False", h.Show("parts/legs"));
	}

	[Fact]
	public void ZoomEasesInAndOutAndIgnoresASecondZoomWithinHalfASecond()
	{
		Host h = Play.Start("load rifle");
		// After 0.2 s the camera is only partway from (0, 0) with size 5 toward (1, 0.5) with size
		// 3, so its x lies between 0.3 and 0.6 and its size between 4 and 4.5.
		h.Type("click \"Canvas/status/zoom lupa/zoom\"", "wait 0.2");
		Assert.InRange(GameObject.Find("Main Camera").transform.position.x, .3f, .6f);
		Assert.InRange(Camera.main.orthographicSize, 4, 4.5f);
		// The second click comes within half a second and is ignored: the only printed line is the
		// text turning to -, and the camera ends fully zoomed in.
		Assert.Equal(new[] { "text zoom: -" }, h.Type("click \"Canvas/status/zoom lupa/zoom\"", "wait 0.5"));
		Assert.Equal("Main Camera: active True, position (1, 0.5, -10), rotation z 0, size 3", h.Show("Main Camera"));
		// A tap on the camera sets the text back to + and puts the camera back at (0, 0, -10) with
		// size 5.
		Assert.Equal(new[] { "text zoom: +" }, h.Type("tap \"Main Camera\""));
		Assert.Equal("Main Camera: active True, position (0, 0, -10), rotation z 0, size 5", h.Show("Main Camera"));
	}

	[Fact]
	public void TheLightTogglesWithItsButtonAndSound()
	{
		Host h = Play.Start("load rifle");
		// Each tap on the lamp swaps the button and the beam and plays the light sound, in that
		// order.
		Assert.Equal(new[] { "hidden lampbutton", "shown beam", "sound light" }, h.Type("tap lamp"));
		Assert.Equal(new[] { "shown lampbutton", "hidden beam", "sound light" }, h.Type("tap lamp"));
		h.Type("call Canvas/menu BlurOn");
		// Once the menu's blur is on, a tap on the lamp prints nothing.
		Assert.Empty(h.Type("tap lamp"));
	}

	[Fact]
	public void TheSlidingItemHidesItsButtonWhileMovingAndIgnoresTapsForAMoment()
	{
		Host h = Play.Start("load rifle");
		// Two taps at once print one hide and one show of the button and leave the cover down at
		// (4, -1, 0).
		Assert.Equal(new[] { "hidden coverbutton", "shown coverbutton" }, h.Type("tap parts/cover", "tap parts/cover"));
		Assert.Contains("position (4, -1, 0)", h.Show("parts/cover"));
		// Only after a 0.1 s wait does another tap move the cover back up to (4, 1, 0).
		h.Type("wait 0.1", "tap parts/cover");
		Assert.Contains("position (4, 1, 0)", h.Show("parts/cover"));
	}

	[Fact]
	public void EachShellThatLandsPlaysTheOtherShellSound()
	{
		Host h = Play.Start("load rifle", "wait 0.5", "drag rep -10 0");
		List<string> printed = h.Type("tap ok", "tap ok", "tap ok", "wait 0.5");
		// The half-second wait lets the three shells land; their sounds alternate, 1, 2, 1.
		Assert.Equal(new[] { "sound shell 1", "sound shell 2", "sound shell 1" }, printed.FindAll(l => l.StartsWith("sound shell")));
	}
}
