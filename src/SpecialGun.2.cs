/*
 * Handles taps on a gun model and its two bullets. Tapping the gun toggles it open and closed.
 * While it is open, tapping a bullet alternates between ejecting and reloading it, and
 * Prebacaj.countt and the "x N" label are kept in step. After each gun tap, myWait blocks all taps
 * for twice the open clip's length. Input is ignored while Prebacaj.isOptions is set.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class SpecialGun : MonoBehaviour
{
	private Animation anim;

	private bool delay = true;

	private bool isOn = true;

	private float animLenght;

	private bool isOpen = false;

	public GameObject shell1;

	public GameObject shell2;

	public GameObject zrno1;

	public GameObject zrno2;

	public GameObject bullet1;

	public GameObject bullet2;

	private Prebacaj prebacaj;

	private Text text;

	private bool ejected1 = false;

	private bool ejected2 = false;

	private bool isFinished1 = true;

	private bool isFinished2 = true;

	public virtual void Start()
	{
		delay = true;
		isFinished1 = true;
		isFinished2 = true;
		isOn = true;
		isOpen = false;
		// If Canvas/Text or an object tagged "ok" is missing, GetComponent on the null result
		// throws here.
		text = GameObject.Find("Canvas/Text").GetComponent<Text>();
		prebacaj = GameObject.FindGameObjectWithTag("ok").GetComponent<Prebacaj>();
		anim = GetComponent<Animation>();
		// myWait doubles this clip length to set its tap lockout.
		animLenght = anim["cev open"].clip.length;
	}

	public virtual void Update()
	{
		if (!Prebacaj.isOptions)
		{
			int i = 0;
			Touch[] touches = Input.touches;
			while (i < touches.Length)
			{
				Touch touch = Input.touches[i];
				Ray ray = Camera.main.ScreenPointToRay(touch.position);
				RaycastHit raycastHit;
				// Only touches whose ray hits a collider are considered, and only the Began phase
				// acts.
				if (Physics.Raycast(ray, out raycastHit, 1000))
				{
				   switch (touch.phase)
				   {
						case TouchPhase.Began:
						{
							if (delay)
							{
								if (raycastHit.collider.gameObject == gameObject && delay)
								{
									// myWait sets delay false before yielding, so later taps are
									// shut out from this frame on.
									StartCoroutine(myWait());
									StartCoroutine(PlayAnim());
								}
								if (raycastHit.collider.gameObject == bullet1.gameObject && isOpen)
								{
									if (!ejected1)
									{
										bullet1.GetComponent<Animation>().Play("bullet1 eject");
										StartCoroutine(CreateBullet1());
									}
									else
									{
										Prebacaj.countt++;
										text.text = "x " + Prebacaj.countt.ToString();
										bullet1.GetComponent<Animation>().Play("bullet1 load");
									}
									// While ejected1 is false the next tap ejects. While it is
									// true the tap reloads and adds one, so a count of 3 becomes 2
									// after the eject and 3 again after the reload.
									ejected1 = !ejected1;
								}
								if (raycastHit.collider.gameObject == bullet2.gameObject && isOpen)
								{
									if (!ejected2)
									{
										bullet2.GetComponent<Animation>().Play("bullet2 eject");
										StartCoroutine(CreateBullet2());
									}
									else
									{
										Prebacaj.countt++;
										text.text = "x " + Prebacaj.countt.ToString();
										bullet2.GetComponent<Animation>().Play("bullet2 load");
									}
									ejected2 = !ejected2;
								}
							}
							break;
						}
				   }
				}
				i++;
			}
		}
	}

	public virtual IEnumerator PlayAnim()
	{
		if (isOn)
		{
			anim.Play("cev open");
			isOpen = true;
			// Reopening clears ejected1, so a first bullet left ejected at close is treated as
			// loaded on the next tap.
			ejected1 = false;
		}
		else
		{
			// Closing after the second shell was ejected first reloads both (the first only if it
			// was ejected too), waiting for any unfinished eject coroutine so the load animation
			// does not overlap it.
			if (ejected2)
			{
				// If only the second bullet was ejected, this block is skipped and just bullet2 is
				// reloaded.
				if (ejected1)
				{
					if (!isFinished1)
					{
						yield return new WaitForSeconds(1.2f);
					}
					Prebacaj.countt++;
					text.text = "x " + Prebacaj.countt.ToString();
					bullet1.GetComponent<Animation>().Play("bullet1 load");
				}
				if (!isFinished2)
				{
					yield return new WaitForSeconds(0.8f);
				}
				Prebacaj.countt++;
				text.text = "x " + Prebacaj.countt.ToString();
				bullet2.GetComponent<Animation>().Play("bullet2 load");
				ejected2 = !ejected2;
				// After the last reload, the close clip starts 0.3 s later.
				yield return new WaitForSeconds(0.3f);
			}
			anim.Play("cev close");
			isOpen = false;
			ejected2 = false;
		}
		// isOn flips only after this branch's waits finish, which can take up to 2.3 s when
		// closing.
		isOn = !isOn;
	}

	public virtual IEnumerator myWait()
	{
		delay = false;
		yield return new WaitForSeconds(animLenght * 2);
		delay = true;
	}

	/// <summary>
	/// Runs for 1.0 s. After 0.8 s the shell is hidden and the count drops by one, unless it is
	/// already 0. After another 0.2 s the shell, zrno1's renderer and the "bullet1 in" clip come
	/// back, and isFinished1 turns true.
	/// </summary>
	public virtual IEnumerator CreateBullet1()
	{
		isFinished1 = false;
		yield return new WaitForSeconds(0.8f);
		shell1.SetActive(false);
		if (Prebacaj.countt != 0)
		{
			Prebacaj.countt--;
		}
		text.text = "x " + Prebacaj.countt.ToString();
		yield return new WaitForSeconds(0.2f);
		shell1.SetActive(true);
		zrno1.GetComponent<MeshRenderer>().enabled = true;
		bullet1.GetComponent<Animation>().Play("bullet1 in");
		isFinished1 = true;
	}

	/// <summary>
	/// Mirrors CreateBullet1 for the second set. PlayAnim waits 0.8 s for it when it is unfinished.
	/// </summary>
	public virtual IEnumerator CreateBullet2()
	{
		isFinished2 = false;
		yield return new WaitForSeconds(0.8f);
		shell2.SetActive(false);
		if (Prebacaj.countt != 0)
		{
			Prebacaj.countt--;
		}
		text.text = "x " + Prebacaj.countt.ToString();
		yield return new WaitForSeconds(0.2f);
		shell2.SetActive(true);
		zrno2.GetComponent<MeshRenderer>().enabled = true;
		bullet2.GetComponent<Animation>().Play("bullet2 in");
		isFinished2 = true;
	}
}
