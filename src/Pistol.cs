/*
 * Inspector-editable pistol settings; the two hidden fields are still serialized.
 */
using UnityEngine;

[System.Serializable]
public class Pistol {

	public bool withHammer;
	[HideInInspector]
	public GameObject hammer;
	[HideInInspector]
	public bool uZadnjiPolozaj;

}
