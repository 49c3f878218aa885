/*
 * On start, records the current hour in PlayerPrefs the first time it runs, and creates the
 * "showed" key with 0 once that stamp plus hours is reached. It also includes landscape-right in
 * autorotation only when the "screen" pref is 1.
 */
using UnityEngine;

[System.Serializable]
public class MainActivity : MonoBehaviour {

private int date;
private int expDate;
public int hours;

 public void Start () {
 	
// The hour is packed as a yyyyMMddHH integer, and expDate adds hours directly to that packed value
// before the comparison below.
date = int.Parse(System.DateTime.Now.ToString("yyyyMMddHH"));
expDate = PlayerPrefs.GetInt("vrmeme", 0) + hours;

if (!PlayerPrefs.HasKey("vrmeme")) PlayerPrefs.SetInt("vrmeme",date);
else if (expDate<=date) {
        if (!PlayerPrefs.HasKey("showed")) PlayerPrefs.SetInt("showed",0);
	} 
	

if (PlayerPrefs.GetInt("screen",0)==1) {
Screen.autorotateToLandscapeRight = true;
Screen.orientation = ScreenOrientation.AutoRotation;
} 
else {

Screen.autorotateToLandscapeRight = false;
Screen.orientation = ScreenOrientation.AutoRotation;

}

}

 public void Update () {
	

 }

// for debug purposes
 public void TimeToUnlock () {
 Debug.Log("ceka se = " + (expDate-date));
}
}
