/*
 * Holds two Inspector-set values, a delay of 0.15 by default and a count; CheckOptions has an
 * empty body.
 */
using UnityEngine;

[System.Serializable]
public class GlobalTime : MonoBehaviour {
[HeaderAttribute ("Brzina pucanja oruzja ")]
public float delayedTimeMain = 0.15f;
 
public int Count;

public void CheckOptions () {
}
}
