/*
 * Turns vertical touch drags on this object into opposite z rotations of targetItem and ok, and
 * returns them to their rest rotations when the touch ends. Crossing 10 degrees arms
 * SmithPreb.readyToFire once, gated by the shared canPlay flag and the animator's "bure" integer.
 * The static lockedTouch flag, shared by every instance, blocks dragging after a release beyond 30
 * degrees. The return coroutines clear that flag and the drag offset on each frame they run.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class SmithtRep : MonoBehaviour
{
	/// <summary>
	/// Static, so every instance shares it; rotateWhell clears it and SmithPreb sets it back after
	/// the shot, so a pull past 10 degrees sets readyToFire once a shot.
	/// </summary>
	[NonSerialized]
	public static bool canPlay = true;

	public GameObject targetItem;

	public bool firstBooleanEndRep;

	private RaycastHit hit;

	public float clampedz = 0f;

	public Animator animatorHelp;

	public Animator burenceAnimator;

	public float rotationRate = 0.5f;

	[NonSerialized]
	public static bool priviRep = false;

	private float nextFire = 0f;

	public AudioClip repertir;

	public AudioClip repPushed;

	[NonSerialized]
	public static bool lockedTouch = false;

	[NonSerialized]
	public static bool lockedMode = false;

	public TextMesh text1;

	public Transform from;

	public Transform to;

	public Transform fromOk;

	public Transform toOk;

	public bool checkOne = true;

	public bool checkTwo = false;

	public Quaternion rotateTo;

	public Quaternion rotateFrom;

	public SmithPreb prebacaj;

	public GameObject ok;

	public Quaternion rotateToOk;

	public Quaternion rotateFromOk;

	public Animation anim;

	public GameObject parts;

	public SmithBureRotate rotate;

	public GameObject bureImage;

	public GameObject RealBure;

	public GameObject okCollider;

	public SmithPreb preb;

	public virtual void Start()
	{
		// With multi-touch off, Input.touches holds at most one touch, so the loop in Update
		// handles a single finger.
		Input.multiTouchEnabled = false;
		// Rest rotations are captured once here. prenesi lerps back to rotateFrom and
		// rotateFromOk, so these must be set before any touch is released.
		rotateTo = to.rotation;
		rotateFrom = from.rotation;
		rotateToOk = toOk.rotation;
		rotateFromOk = fromOk.rotation;
		anim = parts.GetComponent<Animation>();
	}

	public virtual void Update()
	{
		int i = 0;
		Touch[] touches = Input.touches;
		while (i < touches.Length)
		{
			Touch touch = Input.touches[i];
			Ray ray = Camera.main.ScreenPointToRay(touch.position);
			hit = default(RaycastHit);
			switch (touch.phase)
			{
				case TouchPhase.Moved:
				{
					if (Physics.Raycast(ray, out hit, 1000) && hit.collider != null && hit.collider.gameObject == gameObject && !lockedTouch)
					{
						// Both components stay disabled for the whole drag and are re-enabled on
						// Ended or Canceled.
						RealBure.GetComponent<SmithPlayAnim>().enabled = false;
						okCollider.GetComponent<SmithPreb>().enabled = false;
						// Upward drags add to clampedz and downward drags subtract, within -30..0.
						// For example, 0 plus a delta of -12 gives -12, and a further -25 clamps
						// to -30. That puts targetItem at z 30 and ok at z -30.
						clampedz = Mathf.Clamp(clampedz + touch.deltaPosition.y, -30f, 0f);
						// The x and y angles come from this object's rotation, so targetItem and
						// ok take on this object's x and y rather than keeping their own.
						var eulerAngles = transform.rotation.eulerAngles;
						var targetAngles = new Vector3(eulerAngles.x, eulerAngles.y, 0f - clampedz);
						var targetRotation = targetItem.transform.rotation;
						targetRotation.eulerAngles = targetAngles;
						targetItem.transform.rotation = targetRotation;
						var okAngles = new Vector3(eulerAngles.x, eulerAngles.y, clampedz);
						var okRotation = ok.transform.rotation;
						okRotation.eulerAngles = okAngles;
						ok.transform.rotation = okRotation;
						// The "bure" integer works as a latch. Once it is set to 1, this branch
						// stays off until something sets it back to 0.
						if (transform.rotation.eulerAngles.z >= 10f && (burenceAnimator.GetInteger("bure") == 0))
						{
							burenceAnimator.SetInteger("bure", 1);
							if (SmithtRep.canPlay)
							{
								rotateWhell();
								SmithPreb.readyToFire = true;
							}
						}
					}
					break;
				}
				case TouchPhase.Ended:
				{
					// eulerAngles.z is reported in 0..360, so a small negative tilt reads close to
					// 360 and also takes the locking branch.
					if (!(transform.rotation.eulerAngles.z > 30f))
					{
						StartCoroutine(prenesi());
						lockedTouch = false;
						clampedz = 0f;
					}
					else
					{
						lockedTouch = true;
					}
					RealBure.GetComponent<SmithPlayAnim>().enabled = true;
					okCollider.GetComponent<SmithPreb>().enabled = true;
					break;
				}
				case TouchPhase.Canceled:
				{
					// Canceled is handled exactly as Ended.
					if (!(transform.rotation.eulerAngles.z > 30f))
					{
						StartCoroutine(prenesi());
						lockedTouch = false;
						clampedz = 0f;
					}
					else
					{
						lockedTouch = true;
					}
					RealBure.GetComponent<SmithPlayAnim>().enabled = true;
					okCollider.GetComponent<SmithPreb>().enabled = true;
					break;
				}
				default:
				{
					break;
				}
			}
			i++;
		}
	}

	/// <summary>
	/// Waits 0.3 s, then records the current pose as the start point and lerps this transform and
	/// ok back to rest over 0.2 s. Nothing returns if the SmithHammer clip is playing on parts at
	/// that moment.
	/// </summary>
	public virtual IEnumerator prenesi()
	{
		yield return new WaitForSeconds(0.3f);
		if (!anim.IsPlaying("SmithHammer"))
		{
			rotateTo = transform.rotation;
			rotateToOk = ok.transform.rotation;
			StartCoroutine(RotateObject(transform, rotateTo, rotateFrom, 0.2f));
			StartCoroutine(RotateOk(transform, rotateToOk, rotateFromOk, 0.2f));
		}
	}

	/// <summary>
	/// Nategnut and NijeNategnut keep checkOne and checkTwo opposite, and each call changes them
	/// only when they are not already in its own state.
	/// </summary>
	public virtual void Nategnut()
	{
		if (!checkTwo)
		{
			checkTwo = true;
			checkOne = false;
		}
	}

	public virtual void NijeNategnut()
	{
		if (!checkOne)
		{
			checkTwo = false;
			checkOne = true;
		}
	}

	/// <summary>
	/// i grows by deltaTime / time each frame. With time 0.2 at 60 fps it adds about 0.083, so the
	/// loop ends after about 12 frames. Quaternion.Lerp clamps t to 1, so the last frame lands
	/// exactly on endPos.
	/// </summary>
	public virtual IEnumerator RotateObject(Transform thisTransform, Quaternion startPos, Quaternion endPos, float time)
	{
		float i = 0.0f;
		float rate = 1.0f / time;
		while (i < 1.0f)
		{
			i += Time.deltaTime * rate;
			thisTransform.transform.rotation = Quaternion.Lerp(startPos, endPos, i);
			yield return null;
			lockedTouch = false;
			clampedz = 0f;
		}
	}

	/// <summary>
	/// Works like RotateObject, but it ignores thisTransform and always rotates ok.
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
			clampedz = 0f;
		}
	}

	/// <summary>
	/// Its only effect is clearing the shared canPlay flag.
	/// </summary>
	public virtual void rotateWhell()
	{
		canPlay = false;
	}
}
