/*
 * Serializable special-gun settings holding two shell objects plus zrno1 and zrno2.
 */
using UnityEngine;

[System.Serializable]
public class specialGun {

	public bool isSpecial;
	public GameObject shell1;
	public GameObject shell2;
	public GameObject zrno1;
	public GameObject zrno2;

}
