// The scenes the engine would load, laid out in code with blank placeholders for art: only the objects,
// components, names, tags, clips and colliders that the scripts look up. Behaviours are added in the
// order their Start must run for the look-ups to work: Repertir finds "Canvas/status/bullet_in" before
// Prebacaj hides it, and WeaponAttachments restores the silencer after Prebacaj has reset it.
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

/// <summary>
/// Every helper builds into the engine's current scene by slash path, so Load clears the engine
/// before calling Build.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// An unknown name throws ArgumentException, which Run reports as a "?" line.
	/// </summary>
	public static void Build(string scene)
	{
		switch (scene)
		{
			case "menu": Menu(); break;
			case "rifle": Rifle(); break;
			case "pistol": PistolScene(); break;
			case "shotgun": Shotgun(); break;
			case "revolver": RevolverScene(); break;
			case "smith": Smith(); break;
			case "special": Special(); break;
			default: throw new System.ArgumentException("no scene " + scene);
		}
	}

	/// <summary>
	/// The last path segment names the object and the rest is its parent, found or made through
	/// Get, so O("Canvas/status/bullet_in") also makes Canvas and status if missing; box &gt; 0
	/// adds a cube collider of that edge centred on the object, e.g. box 1 at (1.5, -2) spans x 1
	/// to 2.
	/// </summary>
	static GameObject O(string path, float x = 0, float y = 0, string tag = null, float box = 0)
	{
		int slash = path.LastIndexOf('/');
		GameObject go = new GameObject(path.Substring(slash + 1));
		// With slash at 0, a path starting with "/", the object gets no parent.
		if (slash > 0) go.transform.SetParent(Get(path.Substring(0, slash)).transform);
		go.transform.localPosition = new Vector3(x, y, 0);
		if (tag != null) go.tag = tag;
		if (box > 0) go.AddComponent<Collider>().size = new Vector3(box, box, box);
		return go;
	}

	/// <summary>
	/// An existing object, even an inactive one, is reused, so several Add calls on one path stack
	/// components on the same object.
	/// </summary>
	static GameObject Get(string path) { return Engine.Find(path, true) ?? O(path); }
	static T Add<T>(string path) where T : Component, new() { return Get(path).AddComponent<T>(); }
	/// <summary>
	/// A sprite carrying only a name, enough for scripts and Show to tell sprites apart.
	/// </summary>
	static Sprite Art(string name) { return new Sprite { name = name }; }

	static Transform Turned(string path, float z)
	{
		GameObject go = O(path);
		// The world rotation is set about z only, so Turned("hammer cocked", 30) leans 30 degrees.
		go.transform.rotation = Quaternion.Euler(new Vector3(0, 0, z));
		return go.transform;
	}

	static void Clips(string path, params object[] namesAndLengths)
	{
		// An existing Animation is reused, so clips added to one path in several calls share a
		// component.
		Animation anim = Get(path).GetComponent<Animation>() ?? Add<Animation>(path);
		// Arguments come in name and length pairs; each length must be a boxed float such as .5f,
		// since the (float) unboxing cast throws on an int or double.
		for (int i = 0; i < namesAndLengths.Length; i += 2)
			anim.AddClip(new AnimationClip { length = (float)namesAndLengths[i + 1] }, (string)namesAndLengths[i]);
	}

	/// <summary>What every weapon scene has: cameras, sounds, the Canvas, the parts, "ok" and "rep".</summary>
	static void Weapon(string gun, bool okCollider = true)
	{
		// The main camera sits at z -10, so objects at z 0 lie ahead of the rays it casts along
		// +z.
		GameObject cam = O("Main Camera", 0, 0, "MainCamera", 1);
		cam.transform.position = new Vector3(0, 0, -10);
		cam.AddComponent<Camera>();
		cam.AddComponent<BlurOptimized>().enabled = false;
		// The second camera sits at z -20, and Touch finds it by name rather than through
		// Camera.main.
		O("camera options", 0, 0, "camera options").AddComponent<Camera>();
		Get("camera options").transform.position = new Vector3(0, 0, -20);
		// One AudioSource per sound, each on its own child of "sounds" named like its clip.
		foreach (string s in new[] { "fire", "fire silence", "no ammo", "rep pull", "rep release", "mag in", "mag out", "rate of fire",
			"shell 1", "shell 2", "light", "bullet in", "shell drop", "rev close chamber", "rev open chamber", "spin" })
			Add<AudioSource>("sounds/" + s).clip = new AudioClip { name = s };
		O("Canvas/Text", 0, 0, "text").AddComponent<Text>();
		Add<Text>("Canvas/BulletInfoText");
		foreach (string b in new[] { "FIRE", "Reload", "bullet_in 1", "rate button", "zoom lupa/zoom" }) Add<Button>("Canvas/status/" + b);
		// The zoom button's label starts as "+".
		Add<Text>("Canvas/status/zoom lupa/zoom").text = "+";
		Add<Image>("Canvas/status/bullet_in");
		Add<Image>("Canvas/status/rate button/rate status");
		Clips("Canvas/menu", "menu open", .5f, "menu close", .5f);
		// All five toggles sit under the menu object and are found by name.
		foreach (string t in new[] { "Unlimited", "Smoke", "Vibration", "Shake", "Screen Rotation" }) Add<Toggle>("Canvas/menu/" + t);
		// Slider range 1 to 3, starting at 1.
		Slider slider = Add<Slider>("Canvas/menu/slider");
		slider.minValue = 1;
		slider.maxValue = 3;
		slider.value = 1;
		O("Canvas/options", 0, 0, "button options").AddComponent<Button>();
		O("Canvas/build", 0, 0, "button build").AddComponent<Button>();
		Add<Animator>("Canvas/customize");
		// Clip names carry the gun's name, so Weapon("m4") gives "m4 fire" and "m4 reload" on
		// "parts"; SmithHammer is added in every weapon scene.
		Clips("parts", gun + " fire", .2f, gun + " reload", 1f, "SmithHammer", .3f);
		Add<ParticleSystem>("parts/pivot/smoke");
		Add<ParticleSystem>("muzzle flash/flash");
		O("parts/bullet", .5f, 1.6f, "bullet");
		Add<MeshRenderer>("parts/pellet");
		// Each Play of the eject shell's particles sends OnParticleCollision to its object 0.4 s
		// later, where Screens adds ShellSoundAlternator.
		O("eject shell", 1, 3, "eject shell").AddComponent<ParticleSystem>().collidesAfter = .4f;
		O("eject bullet", 1, 3, "eject bullet").AddComponent<ParticleSystem>();
		// With okCollider false, "ok" gets no collider and rays do not hit it; Smith adds a
		// separate "okCollider" object for its trigger.
		O("ok", 1.5f, -2, "ok", okCollider ? 1 : 0);
		O("rep", 0, 2, "rep", 1);
	}

	static Repertir Rep()
	{
		// Returned so callers can set scene flags such as isShotgun on it.
		Repertir r = Add<Repertir>("rep");
		r.horizontalLimitSet = 2;
		r.bulletInValue = .3f;
		return r;
	}

	/// <summary>"ok": the trigger, with Prebacaj, GlobalTime, rotateOk and the ad stand-in.</summary>
	static Prebacaj Trigger(string gun, int count, float delay)
	{
		Prebacaj p = Add<Prebacaj>("ok");
		p.ImePuske = gun;
		p.SetModeOfFire = 2;
		p.recoilValue = .3f;
		p.pomerajSmoke = .5f;
		// All three gun settings objects are created in every scene, so p.pistol, p.revolver and
		// p.specialGun are never null after Trigger; the revolver starts with an empty bullets
		// array.
		p.pistol = new Pistol();
		p.revolver = new Revolver { revolverBullets = new GameObject[0] };
		p.specialGun = new specialGun();
		p.MovableRep = Get("rep").transform;
		p.bullet = Get("parts/bullet");
		p.Pellet = Get("parts/pellet");
		GlobalTime time = Add<GlobalTime>("ok");
		time.Count = count;
		time.delayedTimeMain = delay;
		Add<rotateOk>("ok").animationValue = 20;
		Add<InterstitialAd>("ok");
		return p;
	}

	static void Magazine(string gun)
	{
		// The magazine is its own object with a unit collider at (-1.5, -2) and a tagged child for
		// its bullet.
		Reload m = O("magazin", -1.5f, -2, "magazin", 1).AddComponent<Reload>();
		// These clip names join the gun's name with no space: "glockSanzerOut" and
		// "glockSanzerIn".
		Clips("magazin", gun + "SanzerOut", .5f, gun + "SanzerIn", .5f);
		O("magazin/mag bullet", 0, .4f, "magazin bullet");
		m.imePuske = gun;
		m.setttings = new Type();
		m.dugme = Get("Canvas/status/Reload");
	}

	static void Selector(int positions, int setMode, params string[] sprites)
	{
		// The selector's collider sits at (3, -2); its sprites keep the argument order, e.g.
		// "locked", "semi", "auto" in the rifle.
		FireRate f = O("selector", 3, -2, "rate of fire", 1).AddComponent<FireRate>();
		f.numberOfPos = positions;
		f.rotateValue = 60;
		f.pos2 = 30;
		f.pos3 = 60;
		f.setMode = setMode;
		f.sprite = System.Array.ConvertAll(sprites, Art);
	}

	/// <summary>The Canvas's scripts, the zoom and the shell sounds. Without a magazine or a revolver the menus find no Reload, so they are left out.</summary>
	static void Screens(bool menus)
	{
		if (menus)
		{
			// Both menus get the same "Canvas/status" object.
			Add<MenuScript>("Canvas/menu").gms = new[] { Get("Canvas/status") };
			Add<CustomizePopUp>("Canvas/customize").gms = new[] { Get("Canvas/status") };
		}
		Add<SetUpButton>("Canvas");
		// The zoom script sits on the main camera.
		CameraIn zoom = Add<CameraIn>("Main Camera");
		zoom.zoomedSize = 3;
		zoom.duration = 1.5f;
		zoom.endPos = new Vector3(1, .5f, -10);
		Add<ShellSoundAlternator>("eject shell");
	}

	/// <summary>The revolvers' cylinder: its image with a bullet a chamber, the bullet sprites and the Animators.</summary>
	static void Cylinder()
	{
		O("BurenceImage", 6, -3, "burence image").AddComponent<Animator>();
		Add<SmithBureRotate>("BurenceImage");
		Clips("BurenceImage", "bullets reset", 1f);
		// Five cylinder bullets from x .3 to 1.5 under the image, then five rounds tagged
		// revbullet0 to revbullet4 from x -3 in .3 steps.
		for (int i = 1; i <= 5; i++) O("BurenceImage/bullet" + i, i * .3f).AddComponent<SpriteRenderer>();
		for (int i = 0; i < 5; i++) O("parts/round" + i, -3 + i * .3f, -.5f, "revbullet" + i).AddComponent<SpriteRenderer>();
		O("parts/pivot/lrc1_bure", -3, 0, null, 1).AddComponent<Animator>();
		O("parts/pivot/burence", 0, 0, "burence").AddComponent<Animator>();
	}

	static Prebacaj Revolving(string gun)
	{
		// Both revolvers get Count 5, and their bullets array is five null slots.
		Prebacaj p = Trigger(gun, 5, .5f);
		p.revolver.isRevolver = true;
		p.revolver.withHammer = true;
		p.revolver.RotationImage = true;
		p.revolver.revolverBullets = new GameObject[5];
		Cylinder();
		return p;
	}

	static void Rifle()
	{
		Weapon("m4");
		Rep();
		Prebacaj p = Trigger("m4", 30, .15f);
		p.isRifle = true;
		// FireRate starts at mode numberOfPos, full auto with three positions.
		p.SetModeOfFire = 3;
		Magazine("m4");
		Selector(3, 2, "locked", "semi", "auto");
		Screens(true);

		// Each attachment is paired with the end position of the same number and created at a
		// different start, e.g. the scope at (0, 5) against endPos1 (0, 2.6).
		WeaponAttachments a = Add<WeaponAttachments>("attachments");
		a.ImePuske = "m4";
		a.special = "m4 special";
		a.item1 = O("parts/scope", 0, 5);
		a.endPos1 = new Vector3(0, 2.6f, 0);
		a.item2 = O("parts/grip", .5f, -5);
		a.endPos2 = new Vector3(.5f, 1.4f, 0);
		a.item3 = O("parts/laser", 1.5f, -5);
		a.endPos3 = new Vector3(1.5f, 1.8f, 0);
		a.item4 = O("parts/stock", -9, 2);
		a.endPos4 = new Vector3(-3, 2, 0);
		a.item5 = O("parts/bipod", 2.5f, -5);
		a.endPos5 = new Vector3(2.5f, 1.2f, 0);
		a.itemS = O("parts/silencer", 9, 2);
		a.endPosS = new Vector3(4.5f, 2, 0);
		a.iron1 = O("parts/ironfront", 3.5f, 2.5f);
		a.iron2 = O("parts/ironrear", -1, 2.5f);

		CamoSelector camo = Add<CamoSelector>("parts/body");
		camo.ImePuske = new[] { "m4 camo" };
		camo.sprites = new[] { Art("black"), Art("desert"), Art("woodland") };
		// The body starts with the first camo sprite, "black".
		Add<SpriteRenderer>("parts/body").sprite = camo.sprites[0];
		SetActiveObject looks = Add<SetActiveObject>("looks");
		looks.ImeObjekta = "m4 look";
		// One SetActiveObject selects among the three sights.
		looks.GmTarget = new[] { O("parts/reddot"), O("parts/holo"), O("parts/acog") };
		SetActiveObject mount = Add<SetActiveObject>("mounts");
		mount.ImeObjekta = "m4";
		// Only slot 4 holds an object, the mount, and it starts inactive.
		mount.GmTarget = new[] { null, null, null, null, O("parts/mount") };
		mount.GmTarget[4].SetActive(false);
		Add<SetActiveObject>("legs").ImeObjekta = "m4 special";
		// The legs follow the same pattern with only slot 0 filled.
		Get("legs").GetComponent<SetActiveObject>().GmTarget = new[] { O("parts/legs"), null, null };
		ButtonInteractable buttons = Add<ButtonInteractable>("scopebuttons");
		buttons.imepuske = "m4";
		buttons.PrefsBroj = 1;
		buttons.buttons = new[] { Add<Button>("Canvas/customize/zoomin"), Add<Button>("Canvas/customize/zoomout") };
		// Both zoom buttons start non-interactable.
		foreach (Button b in buttons.buttons) b.interactable = false;

		lightsOnOff lamp = O("lamp", -4, 2, null, 1).AddComponent<lightsOnOff>();
		lamp.button = O("Canvas/status/lampbutton");
		lamp.LightSlika = O("lamp/beam");
		// The beam starts inactive; the lamp's button is a plain object under status.
		lamp.LightSlika.SetActive(false);
		lamp.sound = Get("sounds/light").GetComponent<AudioSource>();
		lamp.inverseButton = true;
		SlidingItemToggle cover = Add<SlidingItemToggle>("sliding");
		cover.item1 = O("parts/cover", 4, 1, null, 1);
		cover.dugme = O("Canvas/status/coverbutton");
		// startPos1 matches where the cover was created; it slides to y -1.
		cover.startPos1 = new Vector3(4, 1, 0);
		cover.endPos1 = new Vector3(4, -1, 0);
	}

	static void PistolScene()
	{
		Weapon("glock");
		// Only the pistol scene has a tagged hammer.
		O("parts/hammer", -.6f, 2.5f, "hammer");
		Rep();
		Prebacaj p = Trigger("glock", 15, .15f);
		p.isPistol = true;
		p.pistol.withHammer = true;
		Magazine("glock");
		Selector(2, 2, "single", "semi");
		Screens(true);
	}

	static void Shotgun()
	{
		Weapon("remington");
		// isShotgun goes on both rep and trigger; the trigger's Count is 0.
		Rep().isShotgun = true;
		Trigger("remington", 0, .3f).isShotgun = true;
		ShotgunAmmo box = O("shellbox", -5, -3, null, 1).AddComponent<ShotgunAmmo>();
		box.point = O("shellpoint", -3, 1.5f).transform;
		// The shell's clip is added before Prefab takes the shell out of the scene, since copies
		// made from it take its clips; only those copies appear in the scene.
		Clips("shell", "shotgun ammo in", 1f);
		box.shellPrefab = Engine.Prefab(Get("shell")).transform;
		Screens(false);
	}

	static void RevolverScene()
	{
		Weapon("colt");
		Repertir r = Rep();
		r.isRevolver = true;
		// Hammer and trigger each get a rest transform at 0 degrees and a turned one, 30 for the
		// cocked hammer and -15 for the pulled trigger.
		r.from = O("hammer rest").transform;
		r.ToTransform = Turned("hammer cocked", 30);
		r.fromOk = O("trigger rest").transform;
		r.ToOkTransform = Turned("trigger pulled", -15);
		// Revolving returns the trigger's Prebacaj, whose pistol settings also get a hammer.
		Revolving("colt").pistol.withHammer = true;
		// Five null slots.
		Add<RevolverScript>("parts").kapisle = new GameObject[5];
		Screens(true);
	}

	static void Smith()
	{
		// Here "ok" has no collider; trigger taps land on "okCollider", a unit box at (1.5, -2.6)
		// holding SmithPreb.
		Weapon("smith", false);
		// The lever goes on "rep" before Revolving adds Prebacaj to "ok".
		SmithtRep lever = Add<SmithtRep>("rep");
		Revolving("smith");
		SmithPlayAnim spin = Add<SmithPlayAnim>("parts/pivot/lrc1_bure");
		spin.SpinSound = Get("sounds/spin").GetComponent<AudioSource>();
		// The spin script and the lever share the Animator on "burence".
		spin.bureAnimator = Get("burence").GetComponent<Animator>();
		O("okCollider", 1.5f, -2.6f, null, 1).AddComponent<SmithPreb>();
		lever.targetItem = lever.gameObject;
		lever.burenceAnimator = spin.bureAnimator;
		lever.from = O("hammer rest").transform;
		lever.to = Turned("hammer cocked", 30);
		lever.fromOk = O("trigger rest").transform;
		// The Smith's trigger turns to -30 degrees, twice the colt's.
		lever.toOk = Turned("trigger pulled", -30);
		lever.ok = Get("ok");
		lever.parts = Get("parts");
		lever.RealBure = spin.gameObject;
		lever.okCollider = Get("okCollider");
		lever.rotate = Get("BurenceImage").GetComponent<SmithBureRotate>();
		lever.bureImage = Get("BurenceImage");
		Screens(true);
	}

	static void Special()
	{
		Weapon("double");
		Rep().isSpecial = true;
		Prebacaj p = Trigger("double", 2, .3f);
		SpecialGun g = O("barrels", -3, 0, null, 1).AddComponent<SpecialGun>();
		Clips("barrels", "cev open", .5f, "cev close", .5f);
		foreach (string n in new[] { "1", "2" })
		{
			// Barrel 1 at x -1 and barrel 2 at x 1, both 1.5 below the barrels, each with eject,
			// load and in clips.
			O("barrels/bullet" + n, n == "1" ? -1 : 1, -1.5f, null, 1);
			Clips("barrels/bullet" + n, "bullet" + n + " eject", .5f, "bullet" + n + " load", .5f, "bullet" + n + " in", .3f);
			Add<MeshRenderer>("barrels/bullet" + n + "/shell" + n + "/zrno" + n);
		}
		p.specialGun.isSpecial = true;
		g.bullet1 = Get("barrels/bullet1");
		g.bullet2 = Get("barrels/bullet2");
		// Get("shell1") matches any object named shell1, here the one made on the way to zrno1, so
		// SpecialGun and Prebacaj's specialGun hold the same objects.
		g.shell1 = p.specialGun.shell1 = Get("shell1");
		g.shell2 = p.specialGun.shell2 = Get("shell2");
		g.zrno1 = p.specialGun.zrno1 = Get("zrno1");
		g.zrno2 = p.specialGun.zrno2 = Get("zrno2");
		Screens(false);
	}

	static void Menu()
	{
		// The menu's camera has no collider.
		GameObject cam = O("Main Camera", 0, 0, "MainCamera");
		cam.transform.position = new Vector3(0, 0, -10);
		cam.AddComponent<Camera>();
		Add<StartScene>("menu");
		Add<morerate>("menu").packageName = "com.example.gunsimulator";
		Add<MainActivity>("menu").hours = 24;
		// This Scrollbar is the game's own script; the UI one is named in full to tell them apart.
		Scrollbar list = Add<Scrollbar>("list");
		list.ScrllBar = Add<UnityEngine.UI.Scrollbar>("Canvas/Scrollbar");
		list.ScrllRect = Add<ScrollRect>("Canvas/Scroll View");
	}
}
