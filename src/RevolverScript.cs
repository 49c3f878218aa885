/*
 * Holds the revolver's chamber indicator sprites and sound cues, with small methods that show or
 * hide the sprites and play one sound each.
 */
using UnityEngine;

[System.Serializable]
public class RevolverScript : MonoBehaviour
{
	private Animation bulletsResetAnim;
	public GameObject[] kapisle;
	private AudioSource bulletIn;
	private AudioSource Shelldrop;
	private AudioSource revclosechamber;
	private AudioSource revOpenchamber;

	public virtual void Start()
	{
		bulletIn = GameObject.Find("sounds/bullet in").GetComponent<AudioSource>();
		Shelldrop = GameObject.Find("sounds/shell drop").GetComponent<AudioSource>();
		revclosechamber = GameObject.Find("sounds/rev close chamber").GetComponent<AudioSource>();
		revOpenchamber = GameObject.Find("sounds/rev open chamber").GetComponent<AudioSource>();
		bulletsResetAnim = GameObject.FindGameObjectWithTag("burence image").GetComponent<Animation>();
		int broj = 1;
		// The array's existing length decides how many objects are looked up; names are 1-based,
		// so kapisle[0] is bullet1.
		for (  int i = 0; i < kapisle.Length; i++ )
		{
			kapisle[i] = GameObject.Find("bullet" + broj);
			broj++;
		}
	}

	public virtual void Update()
	{
	}

	public virtual void RRbulletsOff()
	{
		for ( int i = 0; i < kapisle.Length; i++ )
		{
			kapisle[i].GetComponent<SpriteRenderer>().enabled = false;
		}
	}

	/// <summary>
	/// Takes a 0-based index into kapisle.
	/// </summary>
	public virtual void RRbulletsOn(int broj)
	{
		kapisle[broj].GetComponent<SpriteRenderer>().enabled = true;
	}

	public virtual void BulletIn()
	{
		bulletIn.Play();
	}

	public virtual void revCloseChamber()
	{
		revclosechamber.Play();
	}

	public virtual void revOpenChamber()
	{
		revOpenchamber.Play();
	}

	public virtual void ShellDrop()
	{
		// PlayOneShot lets overlapping shell drops sound together instead of restarting one
		// another.
		Shelldrop.PlayOneShot(Shelldrop.clip, 1f);
	}
}
