/*
 * Checks the rifle through the log lines its commands print: racking, firing by touch and by the
 * fire button, the fire modes, the ad count, the magazine, the trigger, the options menu and the
 * settings. Each test starts its own Host, taps, drags, holds or clicks scene objects, and reads
 * static fields of Prebacaj, such as modeOfFire, readyToFire, countt and delayedTime, where the
 * log shows nothing. Static state carries over from test to test, so one test sets counterAd
 * before it starts.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class RifleTests
{
	[Fact]
	public void ARackedRifleFiresByTouchAndByTheFireButton()
	{
		Host h = Play.Start("load rifle", "wait 0.5");
		// An unracked rifle gives only the no-ammo sound.
		Assert.Contains("sound no ammo", h.Type("tap ok"));
		h.Type("drag rep -10 0");
		List<string> shots = h.Type("tap ok", "click Canvas/status/FIRE");
		Assert.Contains("anim parts: m4 fire", shots);
		Assert.Contains("sound fire", shots);
		Assert.Contains("particles flash", shots);
		Assert.Contains("particles smoke", shots);
		Assert.Contains("particles eject shell", shots);
		// The counter text reads 29 after the tap and 28 after the button, so each of the two
		// shots counts off one round.
		Assert.Equal(new[] { "text Text: 29", "text Text: 28" }, shots.FindAll(l => l.StartsWith("text Text")));
	}

	[Fact]
	public void EachSelectorModeFiresItsOwnWay()
	{
		Host h = Play.Start("load rifle", "wait 0.5", "drag rep -10 0");
		// The rifle starts in auto: holding the trigger for one second fires more than three
		// times.
		Assert.True(h.Type("hold ok 1").FindAll(l => l == "sound fire").Count > 3);
		Assert.Contains("sprite rate status: semi", h.Type("tap selector"));
		// In semi, the same one-second hold fires once.
		Assert.Equal(1, h.Type("hold ok 1").FindAll(l => l == "sound fire").Count);
		Assert.Contains("sprite rate status: locked", h.Type("tap selector"));
		List<string> locked = h.Type("tap ok");
		Assert.DoesNotContain("sound fire", locked);
		// Locked refuses the shot and plays the no-ammo sound instead.
		Assert.Contains("sound no ammo", locked);
		Assert.Contains("sprite rate status: auto", h.Type("tap selector"));
		Assert.True(h.Type("hold ok 1").FindAll(l => l == "sound fire").Count > 3);
		Assert.Contains("sprite rate status: semi", h.Type("tap selector"));
		// The selector cycles auto, semi, locked, auto; back at semi, modeOfFire is 2.
		Assert.Equal(2, Prebacaj.modeOfFire);
	}

	[Fact]
	public void EmptyingTheGunShowsTheAdTheThirdTimeThenEveryFourth()
	{
		// The counter is set by hand because its static value outlasts earlier tests.
		Prebacaj.counterAd = 2; // as at the game's start
		// Three taps on the selector go round to auto again, so that each hold below empties the
		// gun.
		Host h = Play.Start("load rifle", "wait 0.5", "tap selector", "tap selector", "tap selector");
		int ads = 0;
		for (int emptied = 1; emptied <= 7; emptied++)
		{
			List<string> printed = h.Type("click \"Canvas/status/bullet_in 1\"", "wait 0.5", "hold ok 6");
			Assert.Contains("text Text: 0", printed);
			ads += printed.FindAll(l => l == "ad CallInterstitialShow: no ad shown").Count;
			// Ads are counted over all rounds: emptyings 1 and 2 show none, 3 to 6 show one in
			// all, and 7 shows the second, one every fourth emptying after the third.
			Assert.Equal(emptied < 3 ? 0 : emptied < 7 ? 1 : 2, ads);
			h.Type("click Canvas/status/Reload", "wait 1", "click Canvas/status/Reload");
		}
	}

	[Fact]
	public void ARackChambersThenEjectsAChamberedRoundAndCountsItOff()
	{
		Host h = Play.Start("load rifle", "wait 0.5");
		// A first rack chambers a round without ejecting anything.
		List<string> first = h.Type("drag rep -10 0");
		Assert.Contains("shown bullet_in", first);
		Assert.DoesNotContain("particles eject bullet", first);
		// A second rack ejects the chambered round, and the counter drops to 29.
		List<string> second = h.Type("click \"Canvas/status/bullet_in 1\"", "wait 1");
		Assert.Contains("particles eject bullet", second);
		Assert.Contains("text Text: 29", second);
		// After the wait, rep is back at its rest place, (0, 2, 0).
		Assert.Contains("position (0, 2, 0)", h.Show("rep"));
	}

	[Fact]
	public void InModeOneARackChambersNothing()
	{
		// Two selector taps from auto set locked.
		Host h = Play.Start("load rifle", "wait 0.5", "drag rep -10 0", "tap selector", "tap selector");
		List<string> rack = h.Type("click \"Canvas/status/bullet_in 1\"", "wait 1");
		Assert.Contains("particles eject bullet", rack);
		Assert.Contains("hidden bullet_in", rack);
		// In this mode a rack ejects the round and chambers none, so bullet_in stays hidden and
		// readyToFire stays false.
		Assert.DoesNotContain("shown bullet_in", h.Type("drag rep -10 0"));
		Assert.False(Prebacaj.readyToFire);
	}

	[Fact]
	public void WithTheMagazineOutShotsAreRefusedAndARackEjectsTheRound()
	{
		Host h = Play.Start("load rifle", "wait 0.5", "drag rep -10 0");
		Assert.Contains("anim magazin: m4SanzerOut", h.Type("tap magazin"));
		// With the magazine out, a tap on the trigger does not fire.
		Assert.DoesNotContain("sound fire", h.Type("tap ok"));
		// PlaySoundOut and PlaySoundIn are called by hand to check the magazine sounds.
		Assert.Contains("sound mag out", h.Type("call magazin PlaySoundOut"));
		List<string> rack = h.Type("drag rep -10 0");
		Assert.Contains("particles eject bullet", rack);
		Assert.Contains("hidden bullet_in", rack);
		// The ejected round is not counted off, so the counter does not change.
		Assert.DoesNotContain("text Text: 29", rack);
		List<string> back = h.Type("click Canvas/status/Reload");
		Assert.Contains("anim magazin: m4SanzerIn", back);
		Assert.Contains("sound mag in", h.Type("call magazin PlaySoundIn"));
		// With the magazine back but nothing chambered, a tap still does not fire.
		Assert.DoesNotContain("sound fire", h.Type("wait 1", "tap ok"));
		h.Type("drag rep -10 0");
		// After a new rack, a shot counts the counter down to 29.
		Assert.Contains("text Text: 29", h.Type("tap ok"));
	}

	[Fact]
	public void TheMagazinesBulletHidesOnlyWhenTheCountIsZero()
	{
		Host h = Play.Start("load rifle");
		// At the starting count, CheckForCount leaves the magazine's bullet shown.
		Assert.DoesNotContain("hidden mag bullet", h.Type("call magazin CheckForCount"));
		// The static count is set by hand to reach the zero case.
		Prebacaj.countt = 0;
		Assert.Contains("hidden mag bullet", h.Type("call magazin CheckForCount"));
		Assert.Contains("shown mag bullet", h.Type("call magazin SetActive"));
	}

	[Fact]
	public void TheMagazineIgnoresATapWhileItMoves()
	{
		Host h = Play.Start("load rifle", "tap magazin");
		// Right after the tap the magazine is still moving, so a click does not start the in
		// animation.
		Assert.DoesNotContain("anim magazin: m4SanzerIn", h.Type("call magazin magazineClick"));
		// After 0.6 s the click is taken.
		Assert.Contains("anim magazin: m4SanzerIn", h.Type("wait 0.6", "call magazin magazineClick"));
		Assert.Contains("text Text: 30", h.Log);
	}

	[Fact]
	public void TheTriggerTurnsWhileHeldAndComesBack()
	{
		Host h = Play.Start("load rifle");
		Play.Finger("ok", TouchPhase.Began);
		// Ten held frames turn the trigger to rotation z 340, which is -20 degrees given in [0,
		// 360).
		for (int i = 0; i < 10; i++) Play.Finger("ok", TouchPhase.Stationary);
		Assert.EndsWith("rotation z 340", h.Show("ok"));
		Play.Finger("ok", TouchPhase.Ended);
		h.Type("wait 0.2");
		// 0.2 s after the finger lifts, the trigger is back at 0.
		Assert.EndsWith("rotation z 0", h.Show("ok"));
	}

	[Fact]
	public void TheOptionsMenuOpensClosesAndBlocksTouch()
	{
		Host h = Play.Start("load rifle", "wait 0.5", "drag rep -10 0");
		List<string> open = h.Type("click Canvas/options", "call Canvas/menu BlurOn");
		// Opening prints this exact order: build button off, menu animation, status hidden, blur
		// on.
		Assert.Equal(new[] { "build off", "anim menu: menu open", "hidden status", "blur on" }, open);
		Assert.Contains("Canvas/build is off", h.Type("click Canvas/build"));
		// While the menu is open, taps and a rack print nothing.
		Assert.Empty(h.Type("tap ok", "tap magazin", "drag rep -10 0"));
		List<string> closed = h.Type("click Canvas/options", "call Canvas/menu BlurOff");
		// Closing reverses each step.
		Assert.Equal(new[] { "build on", "anim menu: menu close", "shown status", "blur off" }, closed);
		Assert.Contains("sound fire", h.Type("tap ok"));
	}

	[Fact]
	public void EachSettingTakesEffectIsSavedAndIsBackOnTheNextLoad()
	{
		Host h = Play.Start("load rifle", "wait 0.5", "drag rep -10 0",
			"toggle Canvas/menu/Unlimited on", "slide Canvas/menu/slider 2", "toggle Canvas/menu/Smoke off",
			"toggle Canvas/menu/Vibration on", "toggle \"Canvas/menu/Screen Rotation\" on");
		Assert.True(Screen.autorotateToLandscapeRight);
		List<string> shot = h.Type("tap ok");
		// Slider value 2 halves the fire animation's speed and the sound's pitch.
		Assert.Contains("anim parts: m4 fire speed 0.5", shot);
		Assert.Contains("sound fire pitch 0.5", shot);
		Assert.Contains("activity Vibrate 50", shot);
		Assert.DoesNotContain("particles smoke", shot);
		// With Unlimited on, the counter text is never set.
		Assert.DoesNotContain(shot, l => l.StartsWith("text Text"));
		Assert.Equal(.3f, Prebacaj.delayedTime, 3);
		// Shaking does not fire until Shake is turned on.
		Assert.DoesNotContain("sound fire pitch 0.5", h.Type("shake 1"));
		Assert.DoesNotContain("sound fire pitch 0.5", h.Type("toggle Canvas/menu/Shake on", "wait 1"));
		Assert.Contains("sound fire pitch 0.5", h.Type("shake 1"));
		// The prefs come out in key order because the PlayerPrefs stub keeps them in a
		// SortedDictionary.
		Assert.Equal(new[] { "pref ammo = 1", "pref screen = 1", "pref shake = 1", "pref slider = 2", "pref smoke = 0", "pref vibrate = 1" }, h.Type("prefs"));
		h.Type("load rifle");
		// After the reload, each toggle shows its saved state and can still be used.
		foreach (string t in new[] { "Unlimited", "Vibration", "Shake", "Screen Rotation" }) Assert.EndsWith("on True, interactable True", h.Show("Canvas/menu/" + t));
		Assert.EndsWith("on False, interactable True", h.Show("Canvas/menu/Smoke"));
		Assert.Contains("value 2", h.Show("Canvas/menu/slider"));
		// Turning Unlimited and Screen Rotation off takes effect at once and saves ammo as 0.
		h.Type("toggle Canvas/menu/Unlimited off", "toggle \"Canvas/menu/Screen Rotation\" off");
		Assert.False(Screen.autorotateToLandscapeRight);
		Assert.Contains("pref ammo = 0", h.Type("prefs"));
	}
}
