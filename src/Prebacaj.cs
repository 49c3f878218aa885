/*
 * Drives a touch-controlled gun model. Start finds scene objects by path and tag, restores the
 * slider and five option toggles from PlayerPrefs, and resets the static flags that other scripts
 * share. Each frame, Update reads shake acceleration or raycasts the touch onto this object's
 * collider. Depending on modeOfFire and the gun-kind flags, it then starts Shoot, ShotSpec or
 * DisableSprite; FireClick makes the same choice from a UI call. These coroutines share the
 * counter/delayedTime cooldown, the round count countt, readyToFire, and isOptions, which blocks
 * new shots while a slide movement, hammer wait or reload is running. Slide, hammer and cylinder
 * motion are lerped over times derived from the slider value, which also scales animation speed
 * and sound pitch.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


[System.Serializable]
public class Prebacaj : MonoBehaviour
{
    /// <summary>
    /// Distance added to the smoke emitter's local z whenever a suppressed shot fires; unsuppressed
    /// shots put the emitter back at its start position.
    /// </summary>
    public float pomerajSmoke;
	/// <summary>
	/// Time the fire clip restarts at when a new shot interrupts a clip that is still playing, so
	/// the first animTime seconds of the clip are skipped.
	/// </summary>
	public float animTime = .1f;
    public Pistol pistol;
    public Revolver revolver;
    public specialGun specialGun;
	/// <summary>
	/// Prefix for the clip names ImePuske + " fire" and ImePuske + " reload", which must exist on
	/// the Animation of the "parts" object.
	/// </summary>
	public string ImePuske;
	/// <summary>
	/// Rounds left, shown in the Canvas/Text label. Start seeds it from GlobalTime.Count, each shot
	/// takes one unless unlimited ammo is on, and a revolver reload sets it to 5.
	/// </summary>
	public static int countt;
	private Animation anim;
	private bool isTouching = true;
	private bool lockedTouch = false;
    private GlobalTime myglobalTime;
    /// <summary>
    /// Minimum seconds between shots: delayedTimeMain times the slider value, or half of that for
    /// the revolver. Each shooting coroutine recomputes it before checking the cooldown.
    /// </summary>
    public static float delayedTime;
    /// <summary>
    /// Seconds since the last shot. Update adds to it every frame and each shot resets it to 0; a
    /// shot goes ahead only once counter exceeds delayedTime.
    /// </summary>
    private float counter = 0;
	/// <summary>
	/// How far the slide MovableRep moves back along local x during a shot; startPos is the rest
	/// position minus this.
	/// </summary>
	public float recoilValue;
	public bool isShotgun = false;
    public bool isPistol = false;
    public bool isRifle = false;
	private Repertir repertirScript;
    /// <summary>
    /// Copied into the static modeOfFire in Start. With 3, a shot is tried on every frame the
    /// finger is on the gun; with 2, only when a touch begins; with 1, a touch plays only the empty
    /// click.
    /// </summary>
    public int SetModeOfFire;
    public static int modeOfFire;
    public static bool isFired;
    public Transform MovableRep;
    /// <summary>
    /// Reset on each new touch of the gun, so the not-loaded sound plays at most once per touch
    /// even when mode 3 retries every frame.
    /// </summary>
    private bool PlayEmptyOnce = true;
    private bool slow = false;
    private bool smoke = true;
    /// <summary>
    /// Unlimited-ammo option. While it is true, countt is not decremented and revolver chambers are
    /// not emptied.
    /// </summary>
    public static bool ammo = false;
    private bool vibrate = false;
    private bool isOrientation = false;
    public static bool shake = false;
    /// <summary>
    /// True while a round is chambered; the bullet_in indicator mirrors it. Shoot and ShotSpec fire
    /// only when it is set, and every shot path clears it at some point.
    /// </summary>
    public static bool readyToFire = false;
    public GameObject bullet;
	public GameObject Pellet;
    private AudioSource fireSound;
    private AudioSource fireSoundSuppressed;
    private AudioSource notLoadedSound;
    private ParticleSystem smokeParticle;
    private Vector3 smokeStartPos;
    private ParticleSystem flashParticle;
    public static bool isSuppressor = false;
    /// <summary>
    /// Time-scale slider. Animation speed and sound pitch use 1 / value and delays use value times
    /// the base time, so a value of 2 gives half-speed clips, half pitch and doubled delays.
    /// </summary>
    private static Slider slider;
    private Toggle toogleAmmo;
    private Toggle toogleScreen;
    private Toggle toogleSmoke;
    private Toggle toogleVibrate;
    private Toggle toogleShake;
    private Text text;
    /// <summary>
    /// Static touch lock. While it is true, Update skips all touch handling and shake firing.
    /// Shots, slide movement, reload and DisableTouch set it.
    /// </summary>
    public static bool isOptions = false;
    private GameObject rep;
    private GameObject ejectShell;
    /// <summary>
    /// Recoiled slide position and rest position (EndPos). Both are captured in Start only for guns
    /// that are neither revolvers nor special.
    /// </summary>
    private Vector3 startPos;
    private Vector3 EndPos;
    public float kEraseAccelerationThreshold = 2f;
    /// <summary>
    /// Counts emptied magazines. When it reaches adInt (4), "CallInterstitialShow" is sent to this
    /// object and the count restarts at 0 before the increment. Starting from 2, the third emptying
    /// triggers it and every fourth one after that.
    /// </summary>
    public static int counterAd = 2;
    /// <summary>
    /// Last revolver chamber fired, 1 to 5. DisableSprite fires the next one, wrapping 5 to 1, and
    /// stores it. Starting at 5 makes the first shot use chamber 1.
    /// </summary>
    public static int posCount = 5;
    private int adInt = 4;
    private GameObject bullet_in;
    /// <summary>
    /// Android player class and activity, fetched in Start only outside the Editor. Vibration calls
    /// "Vibrate" with 50 on the activity under the same Editor guard.
    /// </summary>
    public AndroidJavaClass unityPlayerClass;
    public AndroidJavaObject currentActivity;
    /// <summary>
    /// While true, Shoot drops only the hammer instead of firing. Start resets it.
    /// </summary>
    public static bool magOut = false;
    /// <summary>
    /// Hammer state. HammerAttack and HammerAttackSpec run only while it is true and clear it at
    /// once; RotateObjectPistol sets it again after a full there-and-back swing.
    /// </summary>
    public static bool nategnut;

    private Animator BureAnimator;
    /// <summary>
    /// fireN true means revolver chamber N still holds a round. DisableSprite clears it when that
    /// chamber fires, and Start and EjectBarrell set fire1 to fire5 back to true.
    /// </summary>
    public static bool fire1 = false;
    public static bool fire2 = false;
    public static bool fire3 = false;
    public static bool fire4 = false;
    public static bool fire5 = false;
    public static bool fire6 = false;
    /// <summary>
    /// Chamber sprites on the BurenceImage mirror, hidden as their chambers fire. They are looked
    /// up only when revolver.RotationImage is set.
    /// </summary>
    GameObject kapisla1, kapisla2, kapisla3, kapisla4, kapisla5, kapisla6;
    GameObject bureImage;
    SmithBureRotate rotate;



    /// <summary>
    /// Must run before any firing, because it fills every cached reference and static flag the
    /// other methods read. Statics keep their values across scene loads, so each one is reset here
    /// explicitly.
    /// </summary>
    public void Start()
    {
        nategnut = false;

        if(!Application.isEditor)
        {
            unityPlayerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            currentActivity = unityPlayerClass.GetStatic<AndroidJavaObject>("currentActivity");
        }
        

        // Hammer pistols and special guns fetch the object tagged "hammer" and start with
        // uZadnjiPolozaj cleared; HammerAttack and RotateHammer rotate that object.
        if(isPistol && pistol.withHammer || specialGun.isSpecial)
        {
            pistol.hammer = GameObject.FindGameObjectWithTag("hammer");
            pistol.uZadnjiPolozaj = false;
        }

        magOut = false;
        isSuppressor = false;
        bullet_in = GameObject.Find("Canvas/status/bullet_in");
        bullet_in.SetActive(false);
        readyToFire = false;

        isTouching = true;
        lockedTouch = false;
        isFired = false;
        isOptions = false;
        // With multitouch off, Input.touches holds one touch, which the Update touch code relies
        // on.
        Input.multiTouchEnabled = false;

        modeOfFire = SetModeOfFire;

        slider = GameObject.Find("Canvas/menu/slider").GetComponent<Slider>();
        // The slider must be found and restored here, before sliderValue() is used to set the
        // first delayedTime below.
        slider.value = PlayerPrefs.GetFloat("slider", 0);

        if (GameObject.FindGameObjectWithTag("rep") != null)
            rep = GameObject.FindGameObjectWithTag("rep");

        // Non-revolvers and hammer revolvers cache rep's Repertir script, which TranslateRep and
        // the hammer methods need for CallRepertir and HammerRotation.
        if (!revolver.isRevolver)
        {
            rep = GameObject.FindGameObjectWithTag("rep");
            repertirScript = rep.GetComponent<Repertir>();
        }
        else if(revolver.withHammer)
        {
            rep = GameObject.FindGameObjectWithTag("rep");
            repertirScript = rep.GetComponent<Repertir>();
        }

        if (revolver.isRevolver)
        {
           revolver.animBure = GameObject.Find("parts/pivot/lrc1_bure").GetComponent<Animator>();
           BureAnimator = GameObject.FindGameObjectWithTag("burence").GetComponent<Animator>();
           bureImage = GameObject.FindGameObjectWithTag("burence image");

           if(revolver.RotationImage)
           {
               kapisla1 = GameObject.Find("BurenceImage/bullet1");
               kapisla2 = GameObject.Find("BurenceImage/bullet2");
               kapisla3 = GameObject.Find("BurenceImage/bullet3");
               kapisla4 = GameObject.Find("BurenceImage/bullet4");
               kapisla5 = GameObject.Find("BurenceImage/bullet5");
           }
           
           if(revolver.RotationImage)
                rotate = GameObject.Find("BurenceImage").GetComponent<SmithBureRotate>();
           
           // A revolver starts loaded: readyToFire is set and chambers 1 to 5 are marked full.
           readyToFire = true;
            fire1 = true;
            fire2 = true;
            fire3 = true;
            fire4 = true;
            fire5 = true;

            // Each array slot x takes the object tagged "revbullet" + x, so the length set in the
            // inspector decides which tags are looked up; a length of 5 looks up revbullet0
            // through revbullet4.
            for (int x = 0; x < revolver.revolverBullets.Length; x++)
            revolver.revolverBullets[x] = GameObject.FindGameObjectWithTag("revbullet"+x);

        }

        anim = GameObject.Find("parts").GetComponent<Animation>();
		myglobalTime = GetComponent<GlobalTime> ();
		toogleAmmo = GameObject.Find ("Canvas/menu/Unlimited").GetComponent<Toggle> ();
        toogleScreen = GameObject.Find("Canvas/menu/Screen Rotation").GetComponent<Toggle>();
        toogleSmoke = GameObject.Find("Canvas/menu/Smoke").GetComponent<Toggle>();
        toogleVibrate = GameObject.Find("Canvas/menu/Vibration").GetComponent<Toggle>();
        toogleShake = GameObject.Find("Canvas/menu/Shake").GetComponent<Toggle>();

		// The starting round count comes from GlobalTime and is shown at once.
		countt = myglobalTime.Count;
        ejectShell = GameObject.FindGameObjectWithTag("eject shell");
        fireSound = GameObject.Find("sounds/fire").GetComponent<AudioSource>();
        notLoadedSound = GameObject.Find("sounds/no ammo").GetComponent<AudioSource>();
        fireSoundSuppressed = GameObject.Find("sounds/fire silence").GetComponent<AudioSource>();
        smokeParticle = GameObject.Find("parts/pivot/smoke").GetComponent<ParticleSystem>();
        flashParticle = GameObject.Find("muzzle flash/flash").GetComponent<ParticleSystem>();
        smokeStartPos = smokeParticle.transform.localPosition;
        text = GameObject.Find ("Canvas/Text").GetComponent<Text>();
		text.text = countt.ToString ();

        // EndPos is the slide's current local position. startPos is the same point moved back by
        // recoilValue on x; for example, rest x 0.3 with recoilValue 0.1 gives startPos x 0.2.
        if(!revolver.isRevolver && !specialGun.isSpecial)
        {
            startPos = new Vector3(MovableRep.transform.localPosition.x - recoilValue,MovableRep.transform.localPosition.y, MovableRep.transform.localPosition.z);
            EndPos = MovableRep.transform.localPosition;
        }
        

        delayedTime = myglobalTime.delayedTimeMain * sliderValue();

        // Each option is stored as int 1 for on. The toggle is set to match so the menu shows the
        // stored state. Smoke defaults to on and the other options to off.
        if (PlayerPrefs.GetInt("ammo", 0) == 1)
        {
            toogleAmmo.isOn = true;
            ammo = true;
        }
        else
        {
            toogleAmmo.isOn = false;
            ammo = false;
        }

        // Both branches force LandscapeRight; the option changes only autorotateToLandscapeRight.
        if (PlayerPrefs.GetInt("screen", 0) == 1)
        {
            toogleScreen.isOn = true;
            isOrientation = true;
            Screen.autorotateToLandscapeRight = isOrientation;
            Screen.orientation = ScreenOrientation.LandscapeRight;
        }
        else
        {
            toogleScreen.isOn = false;
            isOrientation = false;
            Screen.autorotateToLandscapeRight = isOrientation;
            Screen.orientation = ScreenOrientation.LandscapeRight;
        }

        if (PlayerPrefs.GetInt("smoke", 1) == 1)
        {
            toogleSmoke.isOn = true;
            smoke = true;
        }
        else
        {
            toogleSmoke.isOn = false;
            smoke = false;
        }

        if (PlayerPrefs.GetInt("vibrate", 0) == 1)
        {
            toogleVibrate.isOn = true;
            vibrate = true;
        }
        else
        {
            toogleVibrate.isOn = false;
            vibrate = false;
        }

        if (PlayerPrefs.GetInt("shake", 0) == 1)
        {
            toogleShake.isOn = true;
            shake = true;
        }
        else
        {
            toogleShake.isOn = false;
            shake = false;
        }
	}
    /// <summary>
    /// Runs in this order: shake firing, then (unless touch is locked) the animation-driven flags
    /// and touch firing, then the cooldown counter. The counter advances even while touch is
    /// locked.
    /// </summary>
    public void Update()
    {

        if (shake)
        {
            Vector3 _input = Input.acceleration;
            float x = _input.x;
            float y = _input.y;
            float z = _input.z;
            // Shake fires while the length of the acceleration vector is at or above the
            // threshold; at rest it is about 1 g, so the default of 2 needs a real shake. Shoot
            // runs every such frame, and only the cooldown limits the rate.
            float a = Mathf.Sqrt(x * x + y * y + z * z);
            if (a >= kEraseAccelerationThreshold && isOptions == false)
            {
                if(revolver.isRevolver)
                StartCoroutine(DisableSprite());
                else StartCoroutine(Shoot());
            }
        }

        int fingerId = 0;

        if (isOptions == false)
        {
        
        
            // While the parts animation plays, Repertir.isOptions and isFired are held true,
            // otherwise false. This overwrites, every unlocked frame, whatever the coroutines set.
            if (anim.isPlaying)
            {
                Repertir.isOptions = true;
                isFired = true;
            }
            else
            {
                Repertir.isOptions = false;
                isFired = false;
            }
        
        
        
        for (int i = 0; i < Input.touches.Length; i++)
        {

            Touch myTouch = Input.touches[0];
            Ray ray = Camera.main.ScreenPointToRay(myTouch.position);
            RaycastHit hit = new RaycastHit();

            // A touch counts only if its ray hits this object's own collider within 1000 units and
            // the touch is not over a UI element.
            if (Physics.Raycast(ray, out hit,1000.0f))
            {
                fingerId = myTouch.fingerId;

                if(!EventSystem.current.IsPointerOverGameObject(fingerId) && hit.collider.gameObject == this.gameObject)
                {
                                isTouching = true;
                                // Continuous mode tries a shot on every frame the finger stays on
                                // the gun, so the cooldown inside each coroutine sets the rate.
                                // Firing also requires rep's world x to be exactly 0.
                                if (modeOfFire == 3)
                                {
                                    if (rep.transform.position.x == 0)
                                    {
                                        if (isShotgun == true)
                                        {
                                            if (rep.transform.position.x == 0)
                                                StartCoroutine(Shoot());
                                        }
                                        else if (isPistol == true)
                                        {
                                            StartCoroutine(Shoot());
                                        }
                                        else if (revolver.isRevolver == true)
                                        {
                                            StartCoroutine(DisableSprite());
                                        }
                                        else if (specialGun.isSpecial == true)
                                        {
                                            // Both ShotSpec runs pass the cooldown and readyToFire
                                            // checks in the same frame, before either one yields,
                                            // so one touch can fire both barrels.
                                            StartCoroutine(ShotSpec());
                                            StartCoroutine(ShotSpec());
                                        }
                                        else
                                            StartCoroutine(Shoot());

                                    }
                                }
                }
            }

        
		// Began handles single-shot mode and the empty click. Ended and Canceled call FinishHim
		// once per touch, using isTouching.
		switch (myTouch.phase)
		{
			case TouchPhase.Began :

                        if (Physics.Raycast(ray, out hit, 1000.0f) && !EventSystem.current.IsPointerOverGameObject(fingerId) && hit.collider.gameObject == this.gameObject)
                        {
                            PlayEmptyOnce = true;

                            if (modeOfFire == 2)
                            {

                                if (rep.transform.position.x == 0)
                                {



                                    if (isShotgun == true)
                                    {
                                        if (rep.transform.position.x == 0)
                                            StartCoroutine(Shoot());
                                    }
                                    else if (isPistol == true)
                                    {
                                        StartCoroutine(Shoot());
                                    }
                                    else if (revolver.isRevolver == true)
                                    {
                                        StartCoroutine(DisableSprite());
                                    }
                                    else if (specialGun.isSpecial == true)
                                        StartCoroutine(ShotSpec());
                                    else
                                        StartCoroutine(Shoot());

                                }
                            }

                            // The empty click plays on every tap of the gun in safe mode, and also
                            // whenever countt is 0, whatever the mode.
                            if (modeOfFire == 1 || countt == 0)
                            {
                                notLoadedSound.Play();
                            }



                        }
				break;
			case TouchPhase.Ended:

                        if (isTouching)
                        {
                            FinishHim();
                            isTouching = false;
                        }
				break;
			case TouchPhase.Canceled:

                        if (isTouching)
                        {
                            FinishHim();
                            isTouching = false;
                        }
				break;
		}

        }
        }
        // Advances after all touch handling, so a shot started this frame sees the counter as it
        // was before the frame.
        counter += Time.deltaTime;
    }



	// Shooting and bullet mechanics

	public IEnumerator Shoot()
	{
        // Speed and cooldown are recomputed from the slider first, so a slider change applies to
        // the next shot. For example, delayedTimeMain 0.3 with slider 1.5 gives delayedTime 0.45
        // and a clip speed of about 0.67.
        anim[ImePuske + " fire"].speed = 1 / slider.value;
        delayedTime = myglobalTime.delayedTimeMain * slider.value;

        // Firing needs rounds and the magazine in, the cooldown passed and a round chambered. With
        // no rounds or the magazine out, only the hammer falls, and HammerAttack does nothing
        // unless nategnut is set.
        if (countt != 0 && magOut == false)
		{
	        if (counter > delayedTime)
	        {
                if(readyToFire)
                {
                    // Locks touch. For non-shotguns, TranslateRep releases the lock once the slide
                    // has come back.
                    isOptions = true;
                    if (isShotgun == false)

                    {

                        // Hammer guns drop the hammer and wait a quarter of the cooldown before
                        // the slide moves; delayedTime 0.4 gives a 0.1 s wait.
                        if (pistol.withHammer)
                        {
                            HammerAttack();
                            yield return new WaitForSeconds(delayedTime / 4);
                        }

                        // The rest position goes in as TranslateRep's start and the recoiled
                        // position as its end, so the slide goes back first and then returns. The
                        // slide's total time is derived from delayedTime / 3.
                        StartCoroutine(TranslateRep(MovableRep, EndPos, startPos, delayedTime / 3));
                    }
                    else
                    {
                        // A shotgun gives up its chambered round at once. Until readyToFire is set
                        // again, taps give only the empty click.
                        readyToFire = false;
                        isFired = true;
                    }

		            // A shot that arrives mid-clip stops the clip and restarts it at animTime
		            // instead of waiting for it to finish.
		            if(anim.isPlaying)
		            {
			            anim.Stop ();
			                anim[ImePuske + " fire"].time = animTime;
			            anim.Play (ImePuske + " fire");
		            }
		            else
		                anim.Play (ImePuske + " fire");
		            if(vibrate && !Application.isEditor)
			            currentActivity.Call ("Vibrate",50);
                    
                    // Pitch follows 1 / slider, while flash and smoke play at twice that rate. A
                    // slider of 0.5 gives pitch 2 and particles at 4x.
                    fireSound.pitch = 1 / slider.value;
                    fireSoundSuppressed.pitch = 1 / slider.value;
                    flashParticle.GetComponent<ParticleSystem>().playbackSpeed = 1 / slider.value * 2;
                    // A suppressed shot plays the other clip, skips the muzzle flash and moves the
                    // smoke emitter pomerajSmoke along z.
                    if (isSuppressor == false)
                    {
                        fireSound.PlayOneShot(fireSound.clip, 1f);
                        flashParticle.GetComponent<ParticleSystem>().Play();
                        smokeParticle.transform.localPosition = new Vector3(smokeStartPos.x, smokeStartPos.y, smokeStartPos.z);

                    }
                            

                    else
                    {

                        fireSoundSuppressed.PlayOneShot(fireSoundSuppressed.clip, 1f);
                        smokeParticle.transform.localPosition = new Vector3(smokeStartPos.x, smokeStartPos.y, smokeStartPos.z + pomerajSmoke);
                    }
                            

                    if (smoke)
                    {
                        smokeParticle.GetComponent<ParticleSystem>().playbackSpeed = 1 / slider.value * 2;
                        smokeParticle.GetComponent<ParticleSystem>().Play();
                    }

			        // Only non-shotguns take a round here. The label is refreshed whenever ammo is
			        // limited.
			        if (ammo == false)
			        {
                        if (isShotgun == false)
                            countt--;
				        text.text = countt.ToString ();
			        }

			        counter = 0;

                    // A shotgun holds Repertir.isOptions true for one full cooldown after the
                    // shot.
                    if (isShotgun == true)
                    {
                        Repertir.isOptions = true;
                        yield return new WaitForSeconds(delayedTime);
                        Repertir.isOptions = false;
                    }

                    // On the last round, the bullet model is hidden, the chamber is cleared and
                    // the interstitial counter advances.
                    if (countt == 0)
			        {
                        bullet.SetActive(false);
                        readyToFire = false;
                        if(counterAd >= adInt)
                        {
                            SendMessage("CallInterstitialShow");
                            counterAd = 0;
                        }
                        counterAd++;
			        }
                }
               else
                {
                    // A tap that passes the cooldown with nothing chambered plays the click once
                    // per touch.
                    if (PlayEmptyOnce == true)
                    {
                        notLoadedSound.Play();
                        PlayEmptyOnce = false;
                    }
                }

                // The indicator is updated after every attempt that passed the cooldown, whether
                // or not it fired.
                if (readyToFire)
                {
                    bullet_in.SetActive(true);
                }
                else
                {
                    bullet_in.SetActive(false);
                }
               
            
	        }
		}
        else
        {
            if (specialGun.isSpecial == false)
                HammerAttack();
            else
                HammerAttackSpec();
        }
	}



    public IEnumerator ShotSpec()
    {
        // Same timing and effects as Shoot, with these differences: magOut is not checked, the
        // hammer always uses HammerAttackSpec, readyToFire is cleared after every shot, and with
        // no rounds left the hammer is handled by SpecialEmpty.
        anim[ImePuske + " fire"].speed = 1 / slider.value;
        delayedTime = myglobalTime.delayedTimeMain * slider.value;

        if (countt != 0)
        {
            if (counter > delayedTime)
            {
                if (readyToFire)
                {
                    if (isShotgun == false)
                    {

                        // As in Shoot, touch is held off during the hammer wait, so the frames of a
                        // held finger start no more shots; the second barrel's run finds the count
                        // the first has left.
                        isOptions = true;
                        HammerAttackSpec();
                        yield return new WaitForSeconds(delayedTime / 4);
                        isOptions = false;
                        if (countt == 0)
                            yield break;
                    }
                    else
                    {
                        readyToFire = false;
                        isFired = true;
                    }

                    if (anim.isPlaying)
                    {
                        anim.Stop();
                        anim[ImePuske + " fire"].time = animTime;
                        anim.Play(ImePuske + " fire");
                    }
                    else
                        anim.Play(ImePuske + " fire");
                    if (vibrate && !Application.isEditor)
                        currentActivity.Call("Vibrate", 50);

                    fireSound.pitch = 1 / slider.value;
                    fireSoundSuppressed.pitch = 1 / slider.value;
                    flashParticle.GetComponent<ParticleSystem>().playbackSpeed = 1 / slider.value * 2;
                    if (isSuppressor == false)
                    {
                        fireSound.PlayOneShot(fireSound.clip, 1f);
                        flashParticle.GetComponent<ParticleSystem>().Play();
                        smokeParticle.transform.localPosition = new Vector3(smokeStartPos.x, smokeStartPos.y, smokeStartPos.z);

                    }


                    else
                    {

                        fireSoundSuppressed.PlayOneShot(fireSoundSuppressed.clip, 1f);
                        smokeParticle.transform.localPosition = new Vector3(smokeStartPos.x, smokeStartPos.y, smokeStartPos.z + pomerajSmoke);
                    }


                    if (smoke)
                    {
                        smokeParticle.GetComponent<ParticleSystem>().playbackSpeed = 1 / slider.value * 2;
                        smokeParticle.GetComponent<ParticleSystem>().Play();
                    }

                    // The shell meshes are hidden by the count before it is decremented. With two
                    // rounds, the first shot sees 2 and hides zrno1, the second sees 1 and hides
                    // zrno2. With unlimited ammo, countt stays the same and the same mesh stays
                    // hidden.
                    if(countt == 2)
                        specialGun.zrno1.GetComponent<MeshRenderer>().enabled = false;

                    if(countt == 1)
                        specialGun.zrno2.GetComponent<MeshRenderer>().enabled = false;

                    if (ammo == false)
                    {
                        if (isShotgun == false)
                            countt--;
                        text.text = countt.ToString();
                    }

                    counter = 0;

                    if (isShotgun == true)
                    {
                        Repertir.isOptions = true;
                        yield return new WaitForSeconds(delayedTime);
                        Repertir.isOptions = false;
                    }
                    // Unlike Shoot, every special shot un-chambers the gun.
                    readyToFire = false;
                    if (countt == 0)
                    {
                        bullet.SetActive(false);
                        readyToFire = false;
                    }
                }
                else
                {
                    if (PlayEmptyOnce == true)
                    {
                        notLoadedSound.Play();
                        PlayEmptyOnce = false;
                    }
                }

                if (readyToFire)
                {
                    bullet_in.SetActive(true);
                }
                else
                {
                    bullet_in.SetActive(false);
                }


            }
        }
        else if (countt == 0)
            SpecialEmpty();


        
    }

    /// <summary>
    /// If the gun is out of rounds but still flagged as ready, the hammer drops once and
    /// readyToFire is cleared, so later taps do nothing here.
    /// </summary>
    public void SpecialEmpty()
    {
        if(readyToFire)
        {
            HammerAttackSpec();
            readyToFire = false;
        }
    }

    public IEnumerator DisableSprite()
    {
        
        // The revolver cooldown is half of Shoot's: delayedTimeMain 0.4 with slider 1 gives 0.2 s.
        delayedTime = myglobalTime.delayedTimeMain * slider.value / 2;
        if (counter > delayedTime)
        {
            // Each branch fires the chamber after posCount: 1 leads to chamber 2 (fire2,
            // revolverBullets[1], kapisla2), and so on, with 5 leading to chamber 1. Every branch
            // stores the new position even on an empty chamber, so a dry fire also turns the
            // cylinder.
            int tipke = posCount;
            if (tipke == 1)
            {
                // Unlimited ammo rotates and fires without touching chamber flags or sprites. The
                // yield break skips the counter reset at the end, but PlayAnimationFire resets the
                // counter itself after its 0.2 s wait.
                if (ammo)
                {
                    if (revolver.RotationImage) rotate.RotateWhell(2);
                        StartCoroutine(PlayAnimationFire());
                        posCount = 2;
                        yield break;
                    
                }
                else
                {
                    if (fire2)
                    {
                        fire2 = false;
                        if (revolver.RotationImage) rotate.RotateWhell(2);
                        // Without a chambered round, the fire sequence starts first and the
                        // chamber sprites hide after two thirds of the cooldown (0.2 s gives about
                        // 0.133 s). With a round chambered, they hide at once.
                        if (readyToFire == false)
                        {
                            StartCoroutine(PlayAnimationFire());
                            yield return new WaitForSeconds(delayedTime - delayedTime / 3);
                            if (revolver.RotationImage) kapisla2.GetComponent<SpriteRenderer>().enabled = false;
                            revolver.revolverBullets[1].GetComponent<SpriteRenderer>().enabled = false;

                        }
                        else
                        {
                            if (revolver.RotationImage) kapisla2.GetComponent<SpriteRenderer>().enabled = false;
                            revolver.revolverBullets[1].GetComponent<SpriteRenderer>().enabled = false;
                            StartCoroutine(PlayAnimationFire());
                        }
                        posCount = 2;
                    }
                    else
                    {
                        // An empty chamber gives a click and the dry-fire animation from Empty. No
                        // round is taken.
                        notLoadedSound.Play();
                        posCount = 2;
                        StartCoroutine(Empty());
                    }
                }
            }
            else if (tipke == 2)
            {
                if (ammo)
                {
                    if (revolver.RotationImage) rotate.RotateWhell(3);
                        StartCoroutine(PlayAnimationFire());
                        posCount = 3;
                        yield break;
                    
                }
                else
                {
                    if (fire3)
                    {
                        fire3 = false;
                        if (revolver.RotationImage) rotate.RotateWhell(3);
                        if (readyToFire == false)
                        {
                            StartCoroutine(PlayAnimationFire());
                            yield return new WaitForSeconds(delayedTime - delayedTime / 3);

                            revolver.revolverBullets[2].GetComponent<SpriteRenderer>().enabled = false;
                            if (revolver.RotationImage) kapisla3.GetComponent<SpriteRenderer>().enabled = false;

                        }
                        else
                        {
                            if (revolver.RotationImage) kapisla3.GetComponent<SpriteRenderer>().enabled = false;
                            revolver.revolverBullets[2].GetComponent<SpriteRenderer>().enabled = false;
                            StartCoroutine(PlayAnimationFire());
                        }

                        posCount = 3;
                    }
                    else
                    {
                        notLoadedSound.Play();
                        posCount = 3;
                        StartCoroutine(Empty());
                    }
                }
            }
            else if (tipke == 3)
            {
                if (ammo)
                {
                    if (revolver.RotationImage) rotate.RotateWhell(4);
                        StartCoroutine(PlayAnimationFire());
                        posCount = 4;
                        yield break;
                    
                }
                else
                {
                    if (fire4)
                    {
                        fire4 = false;
                        if (revolver.RotationImage) rotate.RotateWhell(4);
                        if (readyToFire == false)
                        {
                            StartCoroutine(PlayAnimationFire());
                            yield return new WaitForSeconds(delayedTime - delayedTime / 3);
                            if (revolver.RotationImage) kapisla4.GetComponent<SpriteRenderer>().enabled = false;
                            revolver.revolverBullets[3].GetComponent<SpriteRenderer>().enabled = false;

                        }
                        else
                        {
                            StartCoroutine(PlayAnimationFire());
                            if (revolver.RotationImage) kapisla4.GetComponent<SpriteRenderer>().enabled = false;
                            revolver.revolverBullets[3].GetComponent<SpriteRenderer>().enabled = false;
                        }

                        posCount = 4;
                    }
                    else
                    {
                        notLoadedSound.Play();
                        posCount = 4;
                        StartCoroutine(Empty());
                    }
                }
            }
           else if(tipke == 4)
            {
                if (ammo)
                {
                    if (revolver.RotationImage) rotate.RotateWhell(5);
                        StartCoroutine(PlayAnimationFire());
                        posCount = 5;
                        yield break;
                    
                }
                else
                {
                    if (fire5)
                    {
                        fire5 = false;
                        if (revolver.RotationImage) rotate.RotateWhell(5);
                        if (readyToFire == false)
                        {
                            StartCoroutine(PlayAnimationFire());
                            yield return new WaitForSeconds(delayedTime - delayedTime / 3);
                            if (revolver.RotationImage) kapisla5.GetComponent<SpriteRenderer>().enabled = false;
                            revolver.revolverBullets[4].GetComponent<SpriteRenderer>().enabled = false;

                        }
                        else
                        {
                            if (revolver.RotationImage) kapisla5.GetComponent<SpriteRenderer>().enabled = false;
                            revolver.revolverBullets[4].GetComponent<SpriteRenderer>().enabled = false;
                            StartCoroutine(PlayAnimationFire());

                            // Only this branch (chamber 5, round chambered, limited ammo) advances
                            // the interstitial counter. When the counter reaches adInt, it sends
                            // CallInterstitialShow and then CallRequestInterstitial to this
                            // object.
                            if (counterAd >= adInt)
                            {
                                SendMessage("CallInterstitialShow");
                                print("sdsdsds");
                                counterAd = 0;
                                SendMessage("CallRequestInterstitial");
                            }
                            counterAd++;
                        }

                        posCount = 5;
                    }
                    else
                    {
                        notLoadedSound.Play();
                        posCount = 5;
                        StartCoroutine(Empty());
                    }
                }
            }

           else  if(tipke == 5)
            {
                if (ammo)
                {
                    if (revolver.RotationImage) rotate.RotateWhell(1);
                        StartCoroutine(PlayAnimationFire());
                        posCount = 1;
                        yield break;
                    
                }
                else
                {
                    if (fire1)
                    {
                        fire1 = false;
                        if (revolver.RotationImage) rotate.RotateWhell(1);
                        if (readyToFire == false)
                        {
                            StartCoroutine(PlayAnimationFire());
                            yield return new WaitForSeconds(delayedTime - delayedTime / 3);
                            if (revolver.RotationImage) kapisla1.GetComponent<SpriteRenderer>().enabled = false;
                            revolver.revolverBullets[0].GetComponent<SpriteRenderer>().enabled = false;

                        }
                        else
                        {
                            StartCoroutine(PlayAnimationFire());
                            if (revolver.RotationImage) kapisla1.GetComponent<SpriteRenderer>().enabled = false;
                            revolver.revolverBullets[0].GetComponent<SpriteRenderer>().enabled = false;
                        }

                        posCount = 1;
                    }
                    else
                    {
                        notLoadedSound.Play();
                        posCount = 1;
                        StartCoroutine(Empty());
                    }
                }
            }
            

            // Reached only by branches that did not yield break. A branch that waited resets the
            // counter only after its wait.
            counter = 0;
        }
    }


    public IEnumerator PlayAnimationFire()
    {
        // Locks SmithPlayAnim, plays the cylinder clip "lrcbure1" from its start and, for hammer
        // guns, swings rep to 30 degrees and back. After 0.2 s, it plays the fire clip, sound and
        // effects, un-chambers the gun and takes a round unless ammo is unlimited.
        SmithPlayAnim.locked = true;
        Quaternion rotateTo = Quaternion.identity;
        rotateTo.eulerAngles = new Vector3(0, 0, 30);

        Quaternion rotateFrom = Quaternion.identity;
        rotateFrom.eulerAngles = new Vector3(0, 0, 0);

        revolver.animBure.Play("lrcbure1", 0, 0);

        if(pistol.withHammer)
            StartCoroutine(RotateObject(transform, rotateTo, rotateFrom, 0.2f));
        yield return new WaitForSeconds(0.2f);

        anim[ImePuske + " fire"].speed = 1 / slider.value;
            if (anim.isPlaying)
            {
                anim.Stop();
                anim[ImePuske + " fire"].time = animTime;
                anim.Play(ImePuske + " fire");
            }
            else
                anim.Play(ImePuske + " fire");
            if (vibrate && !Application.isEditor)
                currentActivity.Call("Vibrate", 50);

            fireSound.pitch = 1 / slider.value;
            fireSoundSuppressed.pitch = 1 / slider.value;
            if (isSuppressor == false)
            {
                fireSound.PlayOneShot(fireSound.clip, 1f);
                flashParticle.GetComponent<ParticleSystem>().Play();
                smokeParticle.transform.localPosition = new Vector3(smokeStartPos.x, smokeStartPos.y, smokeStartPos.z );
            }

            else 
            {
                fireSoundSuppressed.PlayOneShot(fireSoundSuppressed.clip, 1f);
                smokeParticle.transform.localPosition = new Vector3(smokeStartPos.x, smokeStartPos.y, smokeStartPos.z + pomerajSmoke);
            }
            if (smoke)
            {
                smokeParticle.GetComponent<ParticleSystem>().playbackSpeed = 1 / slider.value * 2;
                smokeParticle.GetComponent<ParticleSystem>().Play();
            }


        readyToFire = false;
        

        if (ammo == false)
            countt--;
        // The label is refreshed even with unlimited ammo; the counter restarts here, 0.2 s after
        // the shot began.
        text.text = countt.ToString();

        counter = 0;
    }

    public IEnumerator Empty()
    {
        // Dry fire: the same cylinder clip and hammer swing as a shot, with a 0.1 s wait, then a
        // click. The image turns to posCount, which DisableSprite has already advanced. No round
        // is taken and the counter is left alone.
        Quaternion rotateTo = Quaternion.identity;
        rotateTo.eulerAngles = new Vector3(0, 0, 30);

        Quaternion rotateFrom = Quaternion.identity;
        rotateFrom.eulerAngles = new Vector3(0, 0, 0);
        revolver.animBure.Play("lrcbure1", 0, 0);

        if (pistol.withHammer)
            StartCoroutine(RotateObject(transform, rotateTo, rotateFrom, 0.2f));
        yield return new WaitForSeconds(0.1f);
        SmithPlayAnim.locked = true;
        notLoadedSound.Play();
        if (revolver.RotationImage) rotate.RotateWhell(posCount);
        readyToFire = false;
    }
    public void RevolverNoHammer()
    {
    }


    /// <summary>
    /// Called once when the touch ends or is cancelled.
    /// </summary>
    public void FinishHim()
	{
		lockedTouch = false;
	}

    public IEnumerator TranslateRep(Transform repTransfrom, Vector3 startPos, Vector3 endPos,float time)
    {
        // Moves the slide in three phases. Back: rate 1/time/0.5 makes this take half of time, so
        // time 0.15 gives 0.075 s. Then the shell is ejected, Repertir cycles and the Pellet mesh
        // shows again. Last: the slide either locks open or returns over the full time.
        // Vector3.Lerp clamps t, so the last frame of each phase lands exactly on its target.
        float i = 0;
        Pellet.GetComponent<MeshRenderer>().enabled = false;
        isOptions = true;
        Repertir.isOptions = true;
        float rate = 1f / time / .5f;
        while (i < 1f)
        {
            i += Time.deltaTime * rate;
            repTransfrom.transform.localPosition = Vector3.Lerp(startPos, endPos, i);
            yield return null;

        }

        ejectShell.GetComponent<ParticleSystem>().playbackSpeed = 1 / sliderValue();
        ejectShell.GetComponent<ParticleSystem>().Play();
        repertirScript.CallRepertir();
        Pellet.GetComponent<MeshRenderer>().enabled = true;

        // An empty pistol does not return its slide. The slide moves 0.5 further back along x from
        // the recoiled point and stays there with uZadnjiPolozaj set. Touch is unlocked either
        // way.
        if (countt == 0 && isPistol)
        {

            i = 0;
            rate = 1f / time;
            while (i < 1f)
            {
                i += Time.deltaTime * rate;
                repTransfrom.transform.localPosition = Vector3.Lerp(endPos, new Vector3(endPos.x - 0.5f, endPos.y, endPos.z), i);
                yield return null;

            }
            isOptions = false;
            Repertir.isOptions = false;
            pistol.uZadnjiPolozaj = true;


            if (countt != null)
                Repertir.firstTimeRep = false;

            yield break;
        }

        i = 0;
        rate = 1f / time;
        while (i < 1f)
        {
            i += Time.deltaTime * rate;
            repTransfrom.transform.localPosition = Vector3.Lerp(endPos, startPos, i);
            yield return null;

        }
        // A normal cycle ends with the slide at rest, uZadnjiPolozaj cleared and both touch locks
        // released.
        isOptions = false;
        pistol.uZadnjiPolozaj = false;
        Repertir.isOptions = false;
    }


    public void SetTime()
    {
        // Stores the slider value under "slider", the key Start restores.
        PlayerPrefs.SetFloat("slider", slider.value);
    }

    public void SetOptionAmmo()
    {
        // Each option setter copies its toggle into the runtime flag and stores 1 or 0 under the
        // key Start reads, so the change survives a restart.
        ammo = toogleAmmo.isOn;

        int ammoInt = ammo == false ? 0 : 1;

        PlayerPrefs.SetInt("ammo", ammoInt);
    }

    public void SetOptionSmoke()
    {
        smoke = toogleSmoke.isOn;

        int smokeInt = smoke == false ? 0 : 1;

        PlayerPrefs.SetInt("smoke", smokeInt);
    }

    public void setScreenOrientation()
    {
        // As in Start, orientation stays LandscapeRight; only autorotation to that side follows
        // the toggle.
        isOrientation = toogleScreen.isOn;

        int screenInt = isOrientation == false ? 0 : 1;

        Screen.autorotateToLandscapeRight = isOrientation;
        Screen.orientation = ScreenOrientation.LandscapeRight;

        PlayerPrefs.SetInt("screen", screenInt);
    }

    public void SetOptionVibrate()
    {
        vibrate = toogleVibrate.isOn;

        int vibrateInt = vibrate == false ? 0 : 1;

        PlayerPrefs.SetInt("vibrate", vibrateInt);
    }

    public void SetOptionShake()
    {
        shake = toogleShake.isOn;

        int shakeInt = shake == false ? 0 : 1;

        PlayerPrefs.SetInt("shake", shakeInt);
    }
    public float sliderValue()
    {
        return slider.value;
    }

    public void DisableTouch(bool setBool)
    {
        // Sets the touch lock directly; true stops Update's touch and shake firing until it is
        // cleared.
        isOptions = setBool;
    }
	public void EjectBarrell()
    {
        // The disableReload guard makes repeated calls do nothing until RRBullets ends 2.5 s
        // later. Chamber flags refill at once, but the chamber sprites come back only when
        // RRBullets runs.
        if (revolver.disableReload == false)
        {
            revolver.disableReload = true;
            anim.Play(ImePuske + " reload");
            isOptions = true;
            StartCoroutine(RRBullets());

            fire1 = true;
            fire2 = true;
            fire3 = true;
            fire4 = true;
            fire5 = true;
        }
    }
    public IEnumerator RRBullets()
    {
        // After the reload clip's 2.5 s, it shows every chamber sprite. It also sets the label
        // from GlobalTime.Count and countt to 5, then unlocks touch and reload.
        yield return new WaitForSeconds(2.5f);

        for (int i = 0; i < revolver.revolverBullets.Length; i++)
            revolver.revolverBullets[i].GetComponent<SpriteRenderer>().enabled = true;

        text.text = myglobalTime.Count.ToString();
        countt = 5;
        isOptions = false;
        revolver.disableReload = false;
    }


    public IEnumerator RotateObject(Transform thisTransform, Quaternion startPos, Quaternion endPos, float time)
    {
        // Always rotates rep; thisTransform is not used. With Repertir.lockedTouch set, it makes
        // one sweep from startPos to endPos at rate 2/time (time 0.2 gives 0.1 s) and clears the
        // flag. Otherwise it halves time, sweeps endPos to startPos in that time (0.1 s), sweeps
        // back five times faster (0.02 s), then clears the flag. Callers pass 30 degrees as
        // startPos and 0 as endPos.
        if (Repertir.lockedTouch)
        {
            float i = 0;
            float rate = 1f / time * 2;
            while (i < 1f)
            {
                i += Time.deltaTime * rate;
                rep.transform.rotation = Quaternion.Lerp(startPos, endPos, i);
                yield return null;
                Repertir.lockedTouch = false;
            }
        }

        else
        {
            time /= 2;
            float i = 0;
            float rate = 1f / time;
            while (i < 1f)
            {
                i += Time.deltaTime * rate;
                rep.transform.rotation = Quaternion.Lerp(endPos, startPos, i);
                yield return null;

            }

            i = 0;
            rate = 1f / time * 5;
            while (i < 1f)
            {
                i += Time.deltaTime * rate;
                rep.transform.rotation = Quaternion.Lerp(startPos, endPos, i);
                yield return null;

            }


            Repertir.lockedTouch = false;
        }
    }

    public IEnumerator RotateObjectPistol(Transform thisTransform, Quaternion startPos, Quaternion endPos, float time)
    {
        // Sweeps startPos to endPos at rate 2/time, for example delayedTime/2 = 0.2 gives 0.1 s
        // per sweep. Special guns and guns with no rounds stop there with the hammer down.
        // Otherwise it sweeps back and sets nategnut, so the hammer can fall again.
        float i = 0;
        float rate = 1f / time * 2;
        while (i < 1f)
        {
            
            i += Time.deltaTime * rate;
            thisTransform.transform.rotation = Quaternion.Lerp(startPos, endPos, i);
            yield return null;

        }
        if (specialGun.isSpecial || countt == 0)
            yield break;

        {
            i = 0;
            rate = 1f / time * 2;
            while (i < 1f)
            {
                i += Time.deltaTime * rate;
                thisTransform.transform.rotation = Quaternion.Lerp(endPos, startPos, i);
                yield return null;

            }

        }

            nategnut = true;
    }

    public void HammerAttack()
    {
        // Clearing nategnut at once makes any call during the swing do nothing. The hammer goes
        // from repertirScript.HammerRotation to 0 and, if RotateObjectPistol allows, back again.
        if (nategnut)
        {

            Quaternion rotateTo = Quaternion.identity;
            rotateTo.eulerAngles = new Vector3(0, 0, repertirScript.HammerRotation);

            Quaternion rotateFrom = Quaternion.identity;
            rotateFrom.eulerAngles = new Vector3(0, 0, 0);

            StartCoroutine(RotateObjectPistol(pistol.hammer.transform, rotateTo, rotateFrom, delayedTime / 2));
            nategnut = false;
            
        }
    }
    public void HammerAttackSpec()
    {
        // Same as HammerAttack, but it turns rep instead of the pistol's hammer object.
        if (nategnut)
        {

            Quaternion rotateTo = Quaternion.identity;
            rotateTo.eulerAngles = new Vector3(0, 0, repertirScript.HammerRotation);

            Quaternion rotateFrom = Quaternion.identity;
            rotateFrom.eulerAngles = new Vector3(0, 0, 0);

            StartCoroutine(RotateObjectPistol(rep.transform, rotateTo, rotateFrom, delayedTime / 2));
            nategnut = false;

        }
    }

        public void RotateHammer()
    {
        // Unlike HammerAttack, it ignores and does not clear nategnut, and it runs faster: each
        // sweep takes delayedTime / 10.
        Quaternion rotateTo = Quaternion.identity;
        rotateTo.eulerAngles = new Vector3(0, 0, repertirScript.HammerRotation);

        Quaternion rotateFrom = Quaternion.identity;
        rotateFrom.eulerAngles = new Vector3(0, 0, 0);

        StartCoroutine(RotateObjectPistol(pistol.hammer.transform, rotateTo, rotateFrom, delayedTime / 5));
    }

    public void FireClick()
    {
        // Same mode dispatch as Update's touch code, but without the raycast and gated only by the
        // touch lock. In mode 3 a special gun starts two ShotSpec runs, in mode 2 only one.
        if (isOptions == false)
        {
            if (modeOfFire == 3)
            {

                if (rep.transform.position.x == 0)
                {

                    if (isShotgun == true)
                    {
                        if (rep.transform.position.x == 0)
                            StartCoroutine(Shoot());
                    }
                    else if (isPistol == true)
                    {
                        StartCoroutine(Shoot());
                    }
                    else if (revolver.isRevolver == true)
                    {
                        StartCoroutine(DisableSprite());
                    }
                    else if (specialGun.isSpecial == true)
                    {
                        StartCoroutine(ShotSpec());
                        StartCoroutine(ShotSpec());
                    }
                    else
                        StartCoroutine(Shoot());

                }
            }
            if (modeOfFire == 2)
            {

                if (rep.transform.position.x == 0)
                {



                    if (isShotgun == true)
                    {
                        if (rep.transform.position.x == 0)
                            StartCoroutine(Shoot());
                    }
                    else if (isPistol == true)
                    {
                        StartCoroutine(Shoot());
                    }
                    else if (revolver.isRevolver == true)
                    {
                        StartCoroutine(DisableSprite());
                    }
                    else if (specialGun.isSpecial == true)
                        StartCoroutine(ShotSpec());
                    else
                        StartCoroutine(Shoot());

                }
            }

            if (modeOfFire == 1 || countt == 0)
            {
                notLoadedSound.Play();
            }



        }
    }
}
