/*
 * Serializable revolver settings edited in Unity's inspector; only disableReload is hidden from
 * it.
 */
using UnityEngine;

[System.Serializable]
public class Revolver {

	public bool isRevolver;
	public bool withHammer;
	public int posCountInt;
	public Animator animBure;
	public GameObject[] revolverBullets;
	[HideInInspector]
	public bool disableReload;
	public bool RotationImage;

}
