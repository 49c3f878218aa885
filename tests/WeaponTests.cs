/*
 * Runs scripted play sessions of each weapon and checks the output lines they emit. Each test
 * starts a Host through Play.Start with setup commands. It then sends more commands through Type,
 * which returns the emitted lines for assertion, or reads one object's current state through Show.
 * Many assertions also read static fields of Prebacaj, Repertir, SmithtRep and SmithPreb, so that
 * state carries between tests in the same process. Some tests therefore set such a field before
 * loading.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class WeaponTests
{
	/// <summary>
	/// Repeats one command n times; for example, Times(3, "tap ok") gives three taps, which callers
	/// pass to Type as an array.
	/// </summary>
	static List<string> Times(int n, string line) { return Enumerable.Repeat(line, n).ToList(); }

	[Fact]
	public void ThePistolsHammerCocksWithTheSlideAndTheSlideStaysBackAfterTheLastRound()
	{
		// The leftward drag on rep is what cocks the hammer here, and the later checks on
		// Prebacaj.nategnut depend on it.
		Host h = Play.Start("load pistol", "wait 0.5", "drag rep -10 0");
		Assert.EndsWith("rotation z 30", h.Show("hammer"));
		Assert.True(Prebacaj.nategnut);
		// Fourteen taps leave the hammer cocked, and the fifteenth tap shows Text 0, so this load
		// gives fifteen shots in all.
		h.Type(Times(14, "tap ok").ToArray());
		Assert.EndsWith("rotation z 30", h.Show("hammer"));
		Assert.Contains("text Text: 0", h.Type("tap ok"));
		Assert.EndsWith("rotation z 0", h.Show("hammer"));
		// At zero, rep stays at x -0.8 and ok fires nothing until the next drag moves rep back to
		// 0 and cocks the hammer again.
		Assert.Contains("position (-0.8, 2, 0)", h.Show("rep"));
		Assert.DoesNotContain("sound fire", h.Type("tap ok"));
		h.Type("drag rep -10 0");
		Assert.Contains("position (0, 2, 0)", h.Show("rep"));
		Assert.EndsWith("rotation z 30", h.Show("hammer"));
	}

	[Fact]
	public void ThePistolsSelectorSwitchesBetweenSingleAndItsSetMode()
	{
		Host h = Play.Start("load pistol", "wait 0.5", "drag rep -10 0");
		// Each tap on selector switches the mode. Single sets modeOfFire and horizontalLimit to 1,
		// and a tap on ok then fires nothing. Semi sets both to 2, and ok fires again.
		Assert.Contains("sprite rate status: single", h.Type("tap selector"));
		Assert.Equal(1, Prebacaj.modeOfFire);
		Assert.Equal(1, Repertir.horizontalLimit);
		Assert.DoesNotContain("sound fire", h.Type("tap ok"));
		Assert.Contains("sprite rate status: semi", h.Type("tap selector"));
		Assert.Equal(2, Prebacaj.modeOfFire);
		Assert.Equal(2, Repertir.horizontalLimit);
		Assert.Contains("sound fire", h.Type("tap ok"));
	}

	[Fact]
	public void TheShotgunNeedsAPumpEachShotAndItsBoxHoldsSixShells()
	{
		Host h = Play.Start("load shotgun", "wait 0.5");
		// Seven taps on shellbox add only six shells: the info text counts x 1 to x 6, and the
		// seventh tap adds no such line.
		List<string> loads = h.Type(Times(7, "tap shellbox").ToArray());
		Assert.Equal(new[] { "text BulletInfoText: x 1", "text BulletInfoText: x 2", "text BulletInfoText: x 3", "text BulletInfoText: x 4", "text BulletInfoText: x 5", "text BulletInfoText: x 6" },
			loads.FindAll(l => l.StartsWith("text BulletInfoText")));
		Assert.Equal(6, loads.FindAll(l => l == "anim shell(Clone): shotgun ammo in").Count);
		// Each of the six shell clones is gone by 3.5 s, counting the ones removed during loading
		// and the ones removed during the wait.
		Assert.Equal(6, loads.Concat(h.Type("wait 3.5")).Count(l => l == "gone shell(Clone)"));
		// Loaded shells alone do not fire. The pump must go back with -10, which shows no
		// bullet_in, then forward with +10, which shows it. After that ok fires once.
		Assert.DoesNotContain("sound fire", h.Type("tap ok"));
		Assert.DoesNotContain("shown bullet_in", h.Type("drag rep -10 0"));
		Assert.Contains("shown bullet_in", h.Type("drag rep 10 0"));
		Assert.Contains("sound fire", h.Type("tap ok"));
		Assert.DoesNotContain("sound fire", h.Type("tap ok"));
		// The first pump after a shot ejects a shell and drops the count to 5. Pumping again
		// without firing ejects a live bullet and drops it to 4.
		List<string> pump = h.Type("drag rep -10 0", "drag rep 10 0");
		Assert.Contains("particles eject shell", pump);
		Assert.Contains("text Text: 5", pump);
		pump = h.Type("drag rep -10 0", "drag rep 10 0");
		Assert.Contains("particles eject bullet", pump);
		Assert.Contains("text Text: 4", pump);
		Assert.DoesNotContain("text BulletInfoText: x 5", h.Type("drag rep -10 0", "tap shellbox"));
		// Three rounds of forward, fire and back run the count down to 0.
		Assert.Contains("text Text: 0", h.Type(Enumerable.Repeat(new[] { "drag rep 10 0", "tap ok", "drag rep -10 0" }, 3).SelectMany(l => l).ToArray()));
		// At zero, two shellbox taps between a forward and a back stroke stop the back stroke from
		// ejecting a bullet. They leave Prebacaj.countt at 2, so the next forward stroke lets ok
		// fire.
		Assert.DoesNotContain("particles eject bullet", h.Type("drag rep 10 0", "tap shellbox", "tap shellbox", "drag rep -10 0"));
		Assert.Equal(2, Prebacaj.countt);
		Assert.Contains("sound fire", h.Type("drag rep 10 0", "tap ok"));
	}

	[Fact]
	public void FiveRevolverShotsEmptyTheCylinderAndAReloadBringsTheBulletsBack()
	{
		// posCount is static and keeps whatever an earlier test left, so it is set first. From 5,
		// the first shot reports PosCount 1 and the fifth reports 5.
		Prebacaj.posCount = 5; // as at the game's start
		Host h = Play.Start("load revolver", "wait 0.5");
		List<string> shots = h.Type(Times(5, "tap ok").ToArray());
		Assert.Equal(5, shots.FindAll(l => l == "sound fire").Count);
		Assert.Equal(new[] { "hidden round0", "hidden round1", "hidden round2", "hidden round3", "hidden round4" }, shots.FindAll(l => l.StartsWith("hidden round")));
		Assert.Equal(new[] { "hidden bullet1", "hidden bullet2", "hidden bullet3", "hidden bullet4", "hidden bullet5" }, shots.FindAll(l => l.StartsWith("hidden bullet")));
		Assert.Equal(new[] { 1, 2, 3, 4, 5 }, shots.Where(l => l.StartsWith("animator BurenceImage: PosCount")).Select(l => int.Parse(l.Split(' ').Last())));
		List<string> empty = h.Type("tap ok");
		Assert.DoesNotContain("sound fire", empty);
		Assert.Contains("sound no ammo", empty);
		// EjectBarrell is called twice, yet only one colt reload animation starts.
		List<string> reload = h.Type("call ok EjectBarrell", "call ok EjectBarrell");
		Assert.Equal(new[] { "anim parts: colt reload" }, reload.FindAll(l => l.StartsWith("anim")));
		// The rounds have not come back by 2.3 s, but they return within a further 0.3 s, along
		// with a count of 5.
		Assert.DoesNotContain("shown round0", h.Type("wait 2.3"));
		List<string> back = h.Type("wait 0.3");
		Assert.Equal(5, back.FindAll(l => l.StartsWith("shown round")).Count);
		Assert.Contains("text Text: 5", back);
		Assert.Contains("sound fire", h.Type("tap ok"));
	}

	[Fact]
	public void UnlimitedKeepsTheRevolversBulletsAndCount()
	{
		// With Unlimited on, six shots all fire, one more than the five rounds, and nothing is
		// hidden or recounted.
		Host h = Play.Start("load revolver", "toggle Canvas/menu/Unlimited on", "wait 0.5");
		List<string> shots = h.Type(Times(6, "tap ok").ToArray());
		Assert.Equal(6, shots.FindAll(l => l == "sound fire").Count);
		Assert.DoesNotContain(shots, l => l.StartsWith("hidden") || l.StartsWith("text Text"));
	}

	[Fact]
	public void TheRevolversHammerStaysCockedOnlyAtAFullPullAndDropsOnTheShot()
	{
		// A pull of 2 leaves rep at 0 degrees. A pull of 5 cocks it to 30 and turns ok to 345. The
		// shot then drops rep back to 0.
		Host h = Play.Start("load revolver", "wait 0.5", "drag rep 0 -2");
		Assert.EndsWith("rotation z 0", h.Show("rep"));
		h.Type("drag rep 0 -5");
		Assert.EndsWith("rotation z 30", h.Show("rep"));
		Assert.EndsWith("rotation z 345", h.Show("ok"));
		Assert.Contains("sound fire", h.Type("tap ok"));
		Assert.EndsWith("rotation z 0", h.Show("rep"));
		// Clicking the status bullet_in 1 button after the shot brings rep back to 30 within half
		// a second.
		h.Type("wait 1", "click \"Canvas/status/bullet_in 1\"", "wait 0.5");
		Assert.EndsWith("rotation z 30", h.Show("rep"));
	}

	[Fact]
	public void TheRevolversClipEventsHideAndShowBulletsAndPlayTheirSounds()
	{
		Host h = Play.Start("load revolver");
		// The clip event methods are called directly. RRbulletsOff hides bullet1 to bullet5, and
		// RRbulletsOn with argument 2 shows bullet3.
		Assert.Equal(new[] { "hidden bullet1", "hidden bullet2", "hidden bullet3", "hidden bullet4", "hidden bullet5" }, h.Type("call parts RRbulletsOff"));
		Assert.Equal(new[] { "shown bullet3" }, h.Type("call parts RRbulletsOn 2"));
		Assert.Equal(new[] { "sound bullet in", "sound shell drop", "sound rev open chamber", "sound rev close chamber" },
			h.Type("call parts BulletIn", "call parts ShellDrop", "call parts revOpenChamber", "call parts revCloseChamber"));
	}

	[Fact]
	public void TheSmithRevolverSpinsCocksAndFiresOnlyWhenCocked()
	{
		// canPlay is static and may be left false by an earlier test, so it is set before loading.
		SmithtRep.canPlay = true; // as at the game's start
		Host h = Play.Start("load smith", "wait 0.5");
		int start = Prebacaj.posCount;
		// Five taps on the cylinder each play lrcbure1. They set PosCount to every value from 1 to
		// 5, in any order, and leave Prebacaj.posCount unchanged.
		List<string> spins = h.Type(Times(5, "tap parts/pivot/lrc1_bure").ToArray());
		Assert.Equal(5, spins.FindAll(l => l == "animator lrc1_bure: plays lrcbure1").Count);
		Assert.Equal(start, Prebacaj.posCount);
		Assert.Equal(new[] { 1, 2, 3, 4, 5 }, spins.Where(l => l.StartsWith("animator burence: PosCount")).Select(l => int.Parse(l.Split(' ').Last())).OrderBy(n => n));
		// Before the rep pull, okCollider fires nothing. The pull sets bure to 1 and readyToFire,
		// and the shot returns bure to 0 and the count to 4.
		Assert.DoesNotContain("sound fire", h.Type("tap okCollider"));
		List<string> cock = h.Type("drag rep 0 -5");
		Assert.Contains("animator burence: bure = 1", cock);
		Assert.True(SmithPreb.readyToFire);
		List<string> shot = h.Type("tap okCollider");
		Assert.Contains("sound fire", shot);
		Assert.Contains("animator burence: bure = 0", shot);
		Assert.Contains("text Text: 4", shot);
		// A second tap without cocking fires nothing, but a spin and a fresh pull are enough to
		// fire again.
		Assert.DoesNotContain("sound fire", h.Type("tap okCollider"));
		h.Type("tap parts/pivot/lrc1_bure");
		Assert.Contains("animator burence: bure = 1", h.Type("drag rep 0 -5"));
		Assert.Contains("sound fire", h.Type("tap okCollider"));
	}

	[Fact]
	public void TheSmithLeverReadiesTheShotPastTenDegreesAndSpringsBack()
	{
		SmithtRep.canPlay = true;
		Host h = Play.Start("load smith", "wait 0.5");
		// Raw finger phases drive the lever. A move of -5 leaves readyToFire false and the
		// SmithPreb on okCollider disabled. A move of -10 turns rep to 15 and ok to 345, and sets
		// readyToFire.
		Play.Finger("rep", TouchPhase.Began);
		Play.Finger("rep", TouchPhase.Moved, -5);
		Assert.False(SmithPreb.readyToFire);
		Assert.False(GameObject.Find("okCollider").GetComponent<SmithPreb>().enabled);
		Play.Finger("rep", TouchPhase.Moved, -10);
		Assert.EndsWith("rotation z 15", h.Show("rep"));
		Assert.EndsWith("rotation z 345", h.Show("ok"));
		Assert.True(SmithPreb.readyToFire);
		// After release, 0.6 s is enough for rep and ok to spring back to 0. The shot still fires
		// afterwards.
		Play.Finger("rep", TouchPhase.Ended);
		h.Type("wait 0.6");
		Assert.EndsWith("rotation z 0", h.Show("rep"));
		Assert.EndsWith("rotation z 0", h.Show("ok"));
		Assert.Contains("sound fire", h.Type("tap okCollider"));
	}

	[Fact]
	public void TheDoubleBarrelOpensEjectsLoadsClosesCocksAndFires()
	{
		// Before a pull, the ok tap does nothing. After one, each shot hides one zrno and lowers
		// the count, first to 1 and then to 0.
		Host h = Play.Start("load special", "wait 0.5");
		Assert.DoesNotContain("sound fire", h.Type("tap ok"));
		h.Type("drag rep 0 -5");
		Assert.True(Prebacaj.nategnut);
		List<string> shot = h.Type("tap ok");
		Assert.Contains("sound fire", shot);
		Assert.Contains("hidden zrno1", shot);
		Assert.Contains("text Text: 1", shot);
		Assert.DoesNotContain("sound fire", h.Type("tap ok"));
		Assert.Contains("hidden zrno2", h.Type("drag rep 0 -5", "tap ok"));
		// When both barrels are spent, a pull still raises rep to 30, and the empty tap drops it
		// back to 0.
		h.Type("drag rep 0 -5");
		Assert.EndsWith("rotation z 30", h.Show("rep"));
		Assert.DoesNotContain("sound fire", h.Type("tap ok"));
		Assert.EndsWith("rotation z 0", h.Show("rep"));
		// Tapping bullet1 right after opening emits nothing; the same tap 0.5 s later ejects the
		// shell.
		Assert.Equal(new[] { "anim barrels: cev open" }, h.Type("tap barrels", "tap barrels/bullet1"));
		// An eject plays its animation, shows shell1 and a new zrno1 with the count at x 0. The
		// next tap loads it at x 1.
		List<string> eject = h.Type("wait 0.5", "tap barrels/bullet1", "wait 1");
		Assert.Equal(new[] { "anim bullet1: bullet1 eject", "hidden shell1", "text Text: x 0", "shown shell1", "shown zrno1", "anim bullet1: bullet1 in" }, eject);
		Assert.Equal(new[] { "text Text: x 1", "anim bullet1: bullet1 load" }, h.Type("tap barrels/bullet1"));
		h.Type("tap barrels/bullet1", "wait 1", "tap barrels/bullet2", "wait 1");
		// Closing returns the two load lines, counted x 1 and x 2, ahead of the cev close
		// animation.
		List<string> close = h.Type("tap barrels", "wait 1");
		Assert.Equal(new[] { "text Text: x 1", "anim bullet1: bullet1 load", "text Text: x 2", "anim bullet2: bullet2 load", "anim barrels: cev close" }, close);
		// modeOfFire is static, so mode 3 also stays set for later tests in the process. With
		// Unlimited on, one hold fires both barrels.
		Prebacaj.modeOfFire = 3; // held, both barrels fire together
		Assert.Equal(2, h.Type("toggle Canvas/menu/Unlimited on", "drag rep 0 -5", "hold ok 1").FindAll(l => l == "sound fire").Count);
		// With Unlimited off, the same hold fires both barrels and the count shows 1, then 0.
		List<string> both = h.Type("toggle Canvas/menu/Unlimited off", "drag rep 0 -5", "hold ok 1");
		Assert.Equal(new[] { "text Text: 1", "text Text: 0" }, both.FindAll(l => l.StartsWith("text")));
		// Reloading only bullet2 before closing gives one load at x 1, so the next hold fires one
		// barrel and the count ends at 0.
		h.Type("tap barrels", "wait 1", "tap barrels/bullet2", "wait 1.5");
		Assert.Equal(new[] { "text Text: x 1", "anim bullet2: bullet2 load", "anim barrels: cev close" }, h.Type("tap barrels", "wait 1"));
		Assert.Equal(new[] { "text Text: 0" }, h.Type("drag rep 0 -5", "hold ok 1").FindAll(l => l.StartsWith("text")));
	}
}
