/*
 * Drives the weapon's slide, bolt or hammer from touch drags and taps, and keeps the chambered
 * bullet, ejection particles, sounds and ammo counter in step with it. Update raycasts the touch.
 * A drag on this object either slides it along x between 0 and -horizontalLimit or, for revolver
 * and special weapons, turns it about z. A lifted or cancelled touch then goes to FinishHim,
 * PistolFinish, RevolverFinish or isSpecialFinish, whose coroutines animate the return and clear
 * the lock flags. Much of the state is static and shared with Prebacaj, and isOptions set to true
 * blocks all touch handling until a coroutine clears it.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

[Serializable]
public class Repertir : MonoBehaviour
{
	/// <summary>
	/// Static, so every Repertir shares it: the target world x of the slide, kept in
	/// [-horizontalLimit, 0] while dragging.
	/// </summary>
	[NonSerialized]
	public static float scrollDistanceX;
	[NonSerialized]
	public static float scrollDeltaX;
	/// <summary>
	/// Inspector value that Start copies into the static horizontalLimit and
	/// horizontalLimitDefault; it is how far the slide travels to the left.
	/// </summary>
	public float horizontalLimitSet;
	/// <summary>
	/// Downward local offset below the bullet's resting place where the bullet-in animation starts.
	/// </summary>
	public float bulletInValue;
	[NonSerialized]
	public static float horizontalLimit;
	[NonSerialized]
	public static float horizontalLimitDefault;
	private AudioSource repPull;
	private AudioSource repRealease;
	/// <summary>
	/// Set once the full-pull sound and ejection have run for the current stroke, so they happen
	/// once per stroke; repRealeaseBool does the same for the release sound.
	/// </summary>
	private bool repPullBool;
	private bool repRealeaseBool = true;
	private Vector3 pointA = new Vector3();
	private Vector3 pointB = new Vector3();
	/// <summary>
	/// Set when a drag hits this object; Ended or Canceled touches act only while it is true.
	/// </summary>
	private bool isTouching = true;
	public bool isShotgun;
	public GlobalTime myglobalTime;
	private GameObject bullet;
	/// <summary>
	/// While true, drags on this object are ignored; FinishHim sets it for the return animation,
	/// and a fully pulled hammer keeps it set.
	/// </summary>
	[NonSerialized]
	public static bool lockedTouch;
	private GameObject ejectBullet;
	private GameObject ejectShell;
	/// <summary>
	/// True after a stroke has left a round chambered, so the next full pull ejects that round and
	/// counts it off.
	/// </summary>
	[NonSerialized]
	public static bool firstTimeRep;
	private Prebacaj prebacaj;
	private Text text;
	private Vector3 startPos = new Vector3();
	private Vector3 EndPos = new Vector3();
	/// <summary>
	/// While true, Update ignores touches entirely; the move coroutines hold it for their duration.
	/// </summary>
	[NonSerialized]
	public static bool isOptions;
	/// <summary>
	/// While true, no new round is chambered, and a chambered one is ejected on full pull.
	/// </summary>
	[NonSerialized]
	public static bool outMagazin;
	private GameObject bullet_in;
	public bool isRevolver;
	private GameObject ok;
	/// <summary>
	/// Accumulated drag for rotating parts, kept in [-HammerRotation, 0] and applied negated as the
	/// z angle.
	/// </summary>
	private float clampedz;
	/// <summary>
	/// For revolvers, Start fills these from the from/To transforms; ClickDetectTarget uses them as
	/// cocked and rest poses, and prenesi uses the rest pose for ok.
	/// </summary>
	private Quaternion rotateTo = new Quaternion();
	private Quaternion rotateFrom = new Quaternion();
	public Transform from;
	public Transform ToTransform;
	public Transform fromOk;
	public Transform ToOkTransform;
	private Quaternion rotateToOk = new Quaternion();
	private Quaternion rotateFromOk = new Quaternion();
	private bool isPistol;
	private GameObject hammer;
	/// <summary>
	/// Full-cock angle in degrees, and also the clamp bound for clampedz.
	/// </summary>
	public float HammerRotation = 30f;
	private bool withHammer;
	public bool isSpecial;
	private Vector3 startPosB = new Vector3();

	/// <summary>
	/// Caches scene objects by tag and path, resets the shared static flags, and records the rest
	/// position pointA and the full-pull position pointB. Update depends on prebacaj, bullet and
	/// hammer being set here.
	/// </summary>
	public virtual void Start()
	{
		if (isRevolver)
		{
			rotateTo = ToTransform.rotation;
			rotateFrom = from.rotation;
			rotateToOk = ToOkTransform.rotation;
			rotateFromOk = fromOk.rotation;
		}
		clampedz = 0;
		prebacaj = GameObject.FindGameObjectWithTag("ok").GetComponent<Prebacaj>();
		ok = GameObject.FindGameObjectWithTag("ok");
		// horizontalLimit sets the drag range and pointB, while horizontalLimitDefault sets the
		// thresholds in DetectTargetPos.
		horizontalLimit = horizontalLimitSet;
		horizontalLimitDefault = horizontalLimitSet;
		bullet_in = GameObject.Find("Canvas/status/bullet_in");
		outMagazin = false;
		isOptions = false;
		firstTimeRep = false;
		lockedTouch = false;
		bullet = GameObject.FindGameObjectWithTag("bullet");
		// The drag starts from the current x, so the first delta does not make the slide jump.
		scrollDistanceX = transform.position.x;
		pointA = transform.position;
		pointB = new Vector3(pointA.x - horizontalLimit, pointA.y, pointA.z);
		repPull = GameObject.Find("sounds/rep pull").GetComponent<AudioSource>();
		repRealease = GameObject.Find("sounds/rep release").GetComponent<AudioSource>();
		ejectBullet = GameObject.FindGameObjectWithTag("eject bullet");
		ejectShell = GameObject.FindGameObjectWithTag("eject shell");
		text = GameObject.Find("Canvas/Text").GetComponent<Text>();
		myglobalTime = GameObject.FindGameObjectWithTag("ok").GetComponent<GlobalTime>();
		isPistol = prebacaj.isPistol;
		withHammer = prebacaj.pistol.withHammer;
		if (bullet != null)
		{
			// Example: with the bullet at local y 0.2 and bulletInValue 0.05, the feed animation
			// runs from y 0.15 up to 0.2. The bullet stays hidden until a round is chambered.
			startPos = new Vector3(bullet.transform.localPosition.x, bullet.transform.localPosition.y - bulletInValue, bullet.transform.localPosition.z);
			EndPos = bullet.transform.localPosition;
			bullet.SetActive(false);
			startPosB = new Vector3(bullet.transform.localPosition.x, bullet.transform.localPosition.y - bulletInValue, bullet.transform.localPosition.z);
		}
		// hammer stays null when no object is tagged hammer; PistolFinish checks for that.
		if (GameObject.FindGameObjectWithTag("hammer") != null)
		{
			hammer = GameObject.FindGameObjectWithTag("hammer");
		}
	}

	public virtual void Update()
	{
		if (!isOptions)
		{
			for (int i = 0; i < Input.touches.Length; i++)
			{
				// Each pass of the loop reads the first touch.
				Touch touch = Input.touches[0];
				Ray ray = Camera.main.ScreenPointToRay(touch.position);
				RaycastHit hit = new RaycastHit();
				switch (touch.phase)
				{
					case TouchPhase.Moved:
						// Only a hit on this object's own collider within 1000 units starts or
						// continues a drag.
						if (Physics.Raycast(ray, out hit, 1000f))
						{
							if (hit.collider.gameObject == this.gameObject)
							{
								isTouching = true;
								// When the pistol's uZadnjiPolozaj flag is set, it is cleared and
								// the drag restarts from the slide's current x.
								if (prebacaj.pistol.uZadnjiPolozaj)
								{
									prebacaj.pistol.uZadnjiPolozaj = false;
									scrollDistanceX = transform.position.x;
								}
								if (!lockedTouch)
									if (!isRevolver && !isSpecial)
									{
										scrollDeltaX = touch.deltaPosition.x;
										// Example: a 40 px delta at 60 fps moves the slide by 40 ×
										// 0.0167 × 5 ≈ 3.3 units in that frame. The clamp then
										// pins x at 0 on the right and at -horizontalLimit on the
										// left.
										scrollDistanceX = Mathf.Clamp(scrollDistanceX + scrollDeltaX * Time.deltaTime * 5, -horizontalLimit, 0);
										Vector3 position = transform.position;
										 position.x = scrollDistanceX;
										 transform.position = position;
										if (isPistol && withHammer)
											if (!(hammer.transform.rotation.eulerAngles.z > HammerRotation))
											{
												// With clampedz in [-HammerRotation, 0], the
												// hammer's z angle -clampedz stays between 0 and
												// HammerRotation.
												clampedz = Mathf.Clamp(clampedz + touch.deltaPosition.x, -HammerRotation, 0);
												Vector3 eulerAngles = transform.rotation.eulerAngles;
												Vector3 hammerAngles = new Vector3(eulerAngles.x, eulerAngles.y, -clampedz);
												Quaternion rotation = hammer.transform.rotation;
												 rotation.eulerAngles = hammerAngles;
												 hammer.transform.rotation = rotation;
											}
										// After each move, checks whether the slide has reached
										// the full-pull or the release position.
										DetectTargetPos();
									}
									else
										if (isSpecial)
										{
											// Special weapons turn this object by the vertical
											// drag instead of the horizontal one.
											clampedz = Mathf.Clamp(clampedz + touch.deltaPosition.y, -HammerRotation, 0);
											Vector3 eulerAngles = transform.rotation.eulerAngles;
											Vector3 specialAngles = new Vector3(eulerAngles.x, eulerAngles.y, -clampedz);
											Quaternion rotation = transform.rotation;
											 rotation.eulerAngles = specialAngles;
											 transform.rotation = rotation;
										}
										else
										{
											// The revolver hammer turns by the vertical drag while
											// ok turns half as far the other way. Example:
											// clampedz -20 gives the hammer z 20 and ok z -10.
											clampedz = Mathf.Clamp(clampedz + touch.deltaPosition.y, -HammerRotation, 0);
											Vector3 eulerAngles = transform.rotation.eulerAngles;
											Vector3 cockedAngles = new Vector3(eulerAngles.x, eulerAngles.y, -clampedz);
											Quaternion rotation = transform.rotation;
											 rotation.eulerAngles = cockedAngles;
											 transform.rotation = rotation;
											Vector3 okAngles = new Vector3(eulerAngles.x, eulerAngles.y, clampedz / 2);
											Quaternion okRotation = ok.transform.rotation;
											 okRotation.eulerAngles = okAngles;
											 ok.transform.rotation = okRotation;
										}
							}
						}
						break;
					// Ended and Canceled are handled the same way; shotguns ignore the lift.
					case TouchPhase.Ended:
						if (isTouching && !isShotgun)
						{
							if (!isRevolver && !isSpecial)
							{
								// Sends the slide back to pointA; pistols then decide from the
								// hammer angle whether they stay cocked.
								FinishHim();
								scrollDistanceX = 0;
								scrollDeltaX = 0;
								isTouching = false;
								if (isPistol)
									PistolFinish();
							}
							else
								if (isRevolver)
								{
									// Zeroed so the next drag starts from an uncocked count.
									clampedz = 0;
									RevolverFinish();
								}
								else
								{
									if (isSpecial)
									{
										isSpecialFinish();
										isTouching = false;
									}
								}
						}
						break;
					case TouchPhase.Canceled:
						if (isTouching && !isShotgun)
						{
							if (!isRevolver && !isSpecial)
							{
								FinishHim();
								scrollDistanceX = 0;
								scrollDeltaX = 0;
								isTouching = false;
								if (isPistol)
									PistolFinish();
							}
							else
								if (isRevolver)
								{
									clampedz = 0;
									RevolverFinish();
								}
								else
								{
									if (isSpecial)
									{
										isSpecialFinish();
										isTouching = false;
									}
								}
						}
						break;
				}
			}
		}
	}

	public virtual void RevolverFinish()
	{
		// eulerAngles.z is read in [0, 360). Below the threshold the hammer springs back; at a full
		// pull, which the clamp stops at HammerRotation, touch stays locked so it stays cocked.
		if (!(transform.rotation.eulerAngles.z > HammerRotation - 1))
		{
			// Spring-back path: prenesi returns the hammer and ok after a short wait, and touch is
			// unlocked.
			StartCoroutine( prenesi() );
			lockedTouch = false;
			isTouching = false;
		}
		else
			lockedTouch = true;
	}

	/// <summary>
	/// Releasing below HammerRotation - 1 returns the part and clears readiness; at or beyond it,
	/// readyToFire and nategnut are set and the part stays turned. Example: with HammerRotation 30,
	/// z 29.5 counts as cocked and z 28 springs back. clampedz is zeroed either way.
	/// </summary>
	public virtual void isSpecialFinish()
	{
		float SpecialZValue = HammerRotation - 1;
		if (!(transform.rotation.eulerAngles.z > SpecialZValue))
		{
			 StartCoroutine( prenesi() );
			Prebacaj.readyToFire = false;
			lockedTouch = false;
			isTouching = false;
			Prebacaj.nategnut = false;
			clampedz = 0;
		}
		else
		{
			Prebacaj.readyToFire = true;
			Prebacaj.nategnut = true;
			clampedz = 0;
		}
	}

	public virtual void PistolFinish()
	{
		// Uses the same threshold on the hammer's z angle, and does nothing when Start found no
		// hammer.
		if (hammer != null)
			if (!(hammer.transform.rotation.eulerAngles.z > HammerRotation - 1))
			{
				pistolHammerReset();
				lockedTouch = false;
				isTouching = false;
				Prebacaj.nategnut = false;
			}
			else
			{
				lockedTouch = true;
				Prebacaj.nategnut = true;
			}
	}

	/// <summary>
	/// Turns the hammer back to zero over a quarter of Prebacaj.delayedTime; a delayedTime of 0.8
	/// gives 0.2 s.
	/// </summary>
	public virtual void pistolHammerReset()
	{
		if (prebacaj.pistol.uZadnjiPolozaj)
			prebacaj.pistol.uZadnjiPolozaj = false;
		float time = Prebacaj.delayedTime / 2;
		Quaternion pulledTo = Quaternion.identity;
		Quaternion restRotation = Quaternion.identity;
		pulledTo = hammer.transform.rotation;
		restRotation.eulerAngles = new Vector3(0, 0, 0);
		StartCoroutine(RotateObject(hammer.transform, pulledTo, restRotation, time / 2));
		scrollDistanceX = 0;
		scrollDeltaX = 0;
	}

	/// <summary>
	/// Waits 0.1 s, then turns this object back to identity. Except for special weapons, ok goes
	/// back to the rotation cached in Start. The cocked targets cached in Start stay as they are
	/// for ClickDetectTarget.
	/// </summary>
	public virtual IEnumerator prenesi()
	{
		
		yield return new WaitForSeconds(0.1f);
		Quaternion pulledTo = transform.rotation;
		Quaternion pulledToOk = ok.transform.rotation;
		// Start rotations are read after the wait, so the return begins wherever the drag left the
		// parts.
		StartCoroutine( RotateObject(transform, pulledTo, Quaternion.identity, 0.2f) );
		if (!isSpecial)
			StartCoroutine( RotateOk(transform, pulledToOk, rotateFromOk, 0.2f) );
		
	}

	/// <summary>
	/// Runs on every drag frame and acts in three stages by x. Reaching x &lt;=
	/// -horizontalLimitDefault plays the pull sound and ejects or arms once per stroke. Coming back
	/// within 0.5 of the limit feeds a new bullet. Arriving at x = 0 plays the release sound and
	/// arms again.
	/// </summary>
	public virtual void DetectTargetPos()
	{
		// The repPullBool guard lets the pull stage run only once until the release resets it.
		if (transform.position.x <= -horizontalLimitDefault && !repPullBool)
			if (!prebacaj.isShotgun)
			{
				repRealeaseBool = false;
				repPull.Play();
				if (!outMagazin)
				{
					// With rounds left and modeOfFire other than 1, the weapon is armed.
					if (Prebacaj.countt != 0 && Prebacaj.modeOfFire != 1)
					{
						Prebacaj.readyToFire = true;
						bullet_in.SetActive(true);
					}
				}
				else
					if (bullet.activeSelf)
					{
						bullet.SetActive(false);
						bullet_in.SetActive(false);
						ejectBullet.GetComponent<ParticleSystem>().playbackSpeed = 1 / prebacaj.sliderValue();
						ejectBullet.GetComponent<ParticleSystem>().Play();
						firstTimeRep = false;
						Prebacaj.readyToFire = false;
					}
				// A round chambered by the previous stroke is ejected unfired, and countt drops
				// unless Prebacaj.ammo is set.
				if (firstTimeRep && !outMagazin && Prebacaj.countt != 0)
				{
					bullet.SetActive(false);
					bullet_in.SetActive(false);
					ejectBullet.GetComponent<ParticleSystem>().playbackSpeed = 1 / prebacaj.sliderValue();
					ejectBullet.GetComponent<ParticleSystem>().Play();
					if (!Prebacaj.ammo)
						Prebacaj.countt--;
					text.text = Convert.ToString(Prebacaj.countt);
				}
				repPullBool = true;
				if (!outMagazin && Prebacaj.modeOfFire != 1)
					firstTimeRep = true;
			}
			else
			{
				repRealeaseBool = false;
				repPull.Play();
				// The shotgun branch ejects a live round or a spent shell, depending on
				// Prebacaj.isFired.
				if (firstTimeRep && Prebacaj.countt != 0)
					if ( !Prebacaj.isFired )
					{
						bullet.SetActive(false);
						bullet_in.SetActive(false);
						ejectBullet.GetComponent<ParticleSystem>().playbackSpeed = 1 / prebacaj.sliderValue();
						ejectBullet.GetComponent<ParticleSystem>().Play();
						if (!Prebacaj.ammo)
							Prebacaj.countt--;
						text.text = Convert.ToString(Prebacaj.countt);
					}
					else
					{
						bullet.SetActive(false);
						bullet_in.SetActive(false);
						ejectShell.GetComponent<ParticleSystem>().playbackSpeed = 1 / prebacaj.sliderValue();
						ejectShell.GetComponent<ParticleSystem>().Play();
						if (!Prebacaj.ammo)
							Prebacaj.countt--;
						text.text = Convert.ToString(Prebacaj.countt);
					}
				repPullBool = true;
				// firstTimeRep stays set only while rounds remain.
				firstTimeRep = Prebacaj.countt != 0;
			}
		// Example: horizontalLimitDefault 2 gives checkValue 1.5, so the bullet appears once the
		// slide is back to x >= -1.5 on the return.
		float checkValue = horizontalLimitDefault - 0.5f;
		if (!bullet.activeSelf)
			if (transform.position.x >= -checkValue && repPullBool && Prebacaj.countt != 0 && !outMagazin && Prebacaj.modeOfFire != 1)
			{
				bullet.SetActive(true);
				 StartCoroutine( BulletIn(bullet.transform, startPos, EndPos, 0.3f) );
			}
		// An exact 0 is reachable because the clamp in Update pins x at 0.
		if (transform.position.x == 0 && repRealeaseBool == false && !outMagazin)
		{
			repPullBool = false;
			repRealease.Play();
			repRealeaseBool = true;
			if (!outMagazin && Prebacaj.countt != 0 && Prebacaj.modeOfFire != 1)
			{
				Prebacaj.readyToFire = true;
				bullet_in.SetActive(true);
			}
			isOptions = false;
			Prebacaj.isOptions = false;
		}
	}

	/// <summary>
	/// Feeds a bullet if one is due, over a quarter of delayedTime. It then locks touch and lerps
	/// the slide from where it is back to pointA over half of delayedTime; MoveObject clears the
	/// lock at the end.
	/// </summary>
	public virtual void FinishHim()
	{
		float time = Prebacaj.delayedTime / 2;
		if (!bullet.activeSelf && !outMagazin && Prebacaj.countt != 0 && repPullBool && Prebacaj.modeOfFire != 1)
		{
			bullet.SetActive(true);
			bullet_in.SetActive(true);
			 StartCoroutine( BulletIn(bullet.transform, startPos, EndPos, time / 2) );
		}
		lockedTouch = true;
		pointB = transform.position;
		 StartCoroutine( MoveObject(transform, pointB, pointA, time) );
	}

	/// <summary>
	/// Progress i grows by deltaTime / time per frame, so a time of 0.2 at 60 fps takes about 12
	/// frames. Vector3.Lerp clamps t, so an overshoot past 1 still ends exactly at endPos. The
	/// release sound plays only if a full pull happened.
	/// </summary>
	public virtual IEnumerator MoveObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time)
	{
		float i = 0.0f;
		Prebacaj.isOptions = true;
		float rate = 1.0f / time;
		while (i < 1.0f)
		{
			i += Time.deltaTime * rate;
			isOptions = true;
			thisTransform.position = Vector3.Lerp(startPos, endPos, i);
			yield return null;
		}
		if (repPullBool)
			repRealease.Play();
		repPullBool = false;
		scrollDistanceX = 0;
		scrollDeltaX = 0;
		lockedTouch = false;
		isOptions = false;
		Prebacaj.isOptions = false;
	}

	/// <summary>
	/// Uses the same timing on local position, and clears Prebacaj.isFired once the bullet is
	/// seated.
	/// </summary>
	public virtual IEnumerator BulletIn(Transform bullettransform, Vector3 startPos, Vector3 endPos, float time)
	{
		float i = 0.0f;
		float rate = 1.0f / time;
		while (i < 1.0f)
		{
			i += Time.deltaTime * rate;
			bullettransform.localPosition = Vector3.Lerp(startPos, endPos, i);
			yield return null;
		}
		Prebacaj.isFired = false;
	}

	/// <summary>
	/// Replays the bullet feed over 0.35 s without moving the slide.
	/// </summary>
	public virtual void CallRepertir()
	{
		 StartCoroutine( BulletIn(bullet.transform, startPos, EndPos, 0.35f) );
	}

	public virtual void DisableTouch(bool setBool)
	{
		// Static, so this pauses touch handling for every instance.
		isOptions = setBool;
	}

	/// <summary>
	/// Lerps the rotation from start to end, clearing lockedTouch and clampedz after each frame.
	/// </summary>
	public virtual IEnumerator RotateObject(Transform thisTransform, Quaternion startPos, Quaternion endPos, float time)
	{
		float i = 0.0f;
		float rate = 1.0f / time;
		while (i < 1.0f)
		{
			i += Time.deltaTime * rate;
			thisTransform.rotation = Quaternion.Lerp(startPos, endPos, i);
			yield return null;
			lockedTouch = false;
			clampedz = 0;
		}
	}

	/// <summary>
	/// Same timing as RotateObject, but it always writes ok's rotation.
	/// </summary>
	public virtual IEnumerator RotateOk(Transform thisTransform, Quaternion startPos, Quaternion endPos, float time)
	{
		float i = 0.0f;
		float rate = 1.0f / time;
		while (i < 1.0f)
		{
			i += Time.deltaTime * rate;
			ok.transform.rotation = Quaternion.Lerp(startPos, endPos, i);
			yield return null;
			lockedTouch = false;
			clampedz = 0;
		}
	}

	/// <summary>
	/// Tap alternative to dragging. Non-revolvers run a full pull-and-return stroke through
	/// CMoveObject; revolvers turn the hammer and ok to the cocked poses cached in Start.
	/// </summary>
	public virtual void ClickDetectTarget()
	{
		if (!isOptions)
		{
			if (!isRevolver)
			{
				repPull.Play();
				pointB = new Vector3(pointA.x - horizontalLimit, pointA.y, pointA.z);
				 StartCoroutine( CMoveObject(transform, pointA, pointB, 0.3f) );
			}
			else
			{
				StartCoroutine( RotateObject(transform, rotateFrom, rotateTo, 0.2f) );
				StartCoroutine( RotateOk(transform, rotateFromOk, rotateToOk, 0.2f) );
			}
		}
	}

	/// <summary>
	/// Two phases. Dividing the rate by 0.5 makes the outward move twice as fast, so a time of 0.3
	/// gives 0.15 s out and 0.3 s back. Between the phases it arms, ejects and feeds as
	/// DetectTargetPos does, but with particle playback speed 1.
	/// </summary>
	public virtual IEnumerator CMoveObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time)
	{
		float i = 0.0f;
		Prebacaj.isOptions = true;
		isOptions = true;
		float rate = 1.0f / time / 0.5f;
		while (i < 1.0f)
		{
			i += Time.deltaTime * rate;
			thisTransform.position = Vector3.Lerp(startPos, endPos, i);
			yield return null;
		}
		if (!outMagazin)
		{
			if (Prebacaj.countt != 0 && Prebacaj.modeOfFire != 1)
				Prebacaj.readyToFire = true;
		}
		else
			if (bullet.activeSelf)
			{
				bullet.SetActive(false);
				ejectBullet.GetComponent<ParticleSystem>().playbackSpeed = 1;
				ejectBullet.GetComponent<ParticleSystem>().Play();
				firstTimeRep = false;
				bullet_in.SetActive(false);
				Prebacaj.readyToFire = false;
			}
		if (firstTimeRep && !outMagazin && Prebacaj.countt != 0)
		{
			bullet.SetActive(false);
			bullet_in.SetActive(false);
			
			Debug.Log("sdsdsdsds na 2");
			ejectBullet.GetComponent<ParticleSystem>().playbackSpeed = 1;
			ejectBullet.GetComponent<ParticleSystem>().Play();
			if (!Prebacaj.ammo)
				Prebacaj.countt--;
			text.text = Convert.ToString(Prebacaj.countt);
		}
		if (!bullet.activeSelf && Prebacaj.countt != 0 && !outMagazin && Prebacaj.modeOfFire != 1)
		{
			bullet.SetActive(true);
			 StartCoroutine( BulletIn(bullet.transform, startPosB, EndPos, 0.3f) );
		}
		repRealease.Play();
		i = 0.0f;
		rate = 1.0f / time;
		while (i < 1.0f)
		{
			i += Time.deltaTime * rate;
			thisTransform.position = Vector3.Lerp(endPos, startPos, i);
			yield return null;
		}
		repPullBool = false;
		// The round fed by this stroke is marked, so the next stroke ejects it.
		if (!outMagazin && Prebacaj.modeOfFire != 1)
		{
			firstTimeRep = true;
			if (Prebacaj.countt != 0)
			{
				Prebacaj.readyToFire = true;
				bullet.SetActive(true);
				bullet_in.SetActive(true);
			}
		}
		else
		{
			firstTimeRep = false;
			Prebacaj.readyToFire = false;
		}
		isOptions = false;
		Prebacaj.isOptions = false;
	}
}
