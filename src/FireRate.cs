/*
 * Acts as a fire selector with two or three positions. A tap on this object, ignored while the
 * shared isOptions flag is set, calls SetMode. SetMode plays a click, steps to the next mode,
 * rotates the object to that mode's angle and pushes values into the static Prebacaj.modeOfFire
 * and Repertir.horizontalLimit. mhorizontalLimit keeps the full limit copied from Repertir in
 * Start, and mode 1 uses half of it.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class FireRate : MonoBehaviour {
public float numberOfPos;
public float rotateValue;
 
 private float halfFromRotate;
 
 
 [System.NonSerialized]
 private static float mhorizontalLimit;
 
 private Repertir repertir;
 private Prebacaj prebacaj;

 private int mode;
 private AudioSource sound;

 private Quaternion rotateTo;
 private Quaternion rotateFrom;
 
 [System.NonSerialized]
 public static bool isOptions;
 public float pos1;
 public float pos2;
 public float pos3;
 
 public Sprite[] sprite;
 private GameObject statusno;
 
 public int setMode;
 
 public void Start () {
 isOptions=false;
  halfFromRotate = rotateValue /2;
 
 // Starting at the highest mode means the first tap goes to mode 1 with two positions and to mode
 // 2 with three.
 mode = (int)numberOfPos;
 statusno = GameObject.Find("Canvas/status/rate button/rate status");
 sound = GameObject.Find("sounds/rate of fire").GetComponent<AudioSource>();
 repertir = GameObject.FindGameObjectWithTag("rep").GetComponent<Repertir>();
 prebacaj = GameObject.FindGameObjectWithTag("ok").GetComponent<Prebacaj>();
 
 mhorizontalLimit = repertir.horizontalLimitSet;
 }

public void Update () {
 if (!isOptions) {
  for (var x=0; x<Input.touches.Length; x++) {
 Touch touch = Input.touches[x];    
    
 Ray Pos = Camera.main.ScreenPointToRay(touch.position);  
 RaycastHit hit2;
                           if (Physics.Raycast(Pos, out hit2, 1000) && hit2.collider.gameObject == gameObject)
							{
							switch (touch.phase) {
							 case TouchPhase.Began:
							
							 
							 SetMode();
							
							 break;

							 
							}
							}
	}
	}
	}
 
  public void SetMode () {
 sound.Play();
 // Two positions alternate. From mode 2, a tap selects mode 1 (pos2, half limit, sprite[0]). From
 // mode 1, it returns to mode 2 (pos1, full limit, sprite[1]) and sets modeOfFire to setMode. Any
 // numberOfPos other than 2 or 3 only plays the sound.
 if (numberOfPos == 2) {
 
  if (mode==numberOfPos) {
  mode = 1;
  Prebacaj.modeOfFire = 1;
    Repertir.horizontalLimit = (mhorizontalLimit/2);
 rotateFrom = transform.rotation;
 rotateTo = Quaternion.Euler(new Vector3(0, 0, pos2));
 StartCoroutine(RotateObject (transform, rotateFrom, rotateTo, 0.5f));
  statusno.GetComponent<UnityEngine.UI.Image>().sprite = sprite[0];
                       }

  else {
    
 
 rotateFrom = transform.rotation;
 rotateTo = Quaternion.Euler(new Vector3(0, 0, pos1));
 StartCoroutine(RotateObject (transform, rotateFrom, rotateTo, 0.5f));
 mode = (int)numberOfPos;
 Repertir.horizontalLimit = mhorizontalLimit;
 Prebacaj.modeOfFire = setMode;
  statusno.GetComponent<UnityEngine.UI.Image>().sprite = sprite[1];
     }

 }


 else if (numberOfPos == 3) {
 // Three positions cycle 3 to 2 to 1 and back to 3: mode 3 goes to 2 at pos2, mode 2 goes to 1 at
 // pos3 with half the limit, and mode 1 goes to 3 at pos1. The sprite array needs three entries
 // for this path.
 switch (mode) {
 
 case 1:
 
          rotateFrom = transform.rotation;
 rotateTo = Quaternion.Euler(new Vector3(0, 0, pos1));
 StartCoroutine(RotateObject (transform, rotateFrom, rotateTo, 0.5f));
 mode = 3;
  Repertir.horizontalLimit = mhorizontalLimit;
  Prebacaj.modeOfFire = 3;
  Debug.Log ("full auto");
  statusno.GetComponent<UnityEngine.UI.Image>().sprite = sprite[2];
  
 break;
 
 
 case 2:
  rotateFrom = transform.rotation;
 rotateTo = Quaternion.Euler(new Vector3(0, 0, pos3));
 StartCoroutine(RotateObject (transform, rotateFrom, rotateTo, 0.5f));
 mode = 1;
  Debug.Log ("locked");
   Repertir.horizontalLimit = mhorizontalLimit/2;
    Prebacaj.modeOfFire = 1;
    statusno.GetComponent<UnityEngine.UI.Image>().sprite = sprite[0];
 break;
 
 case 3:
  Repertir.horizontalLimit = mhorizontalLimit;
 // The two fields are filled the other way round here, but the arguments are swapped again below,
 // so the rotation still runs from the current angle to pos2.
 rotateFrom = Quaternion.Euler(new Vector3(0, 0, pos2));
 rotateTo = transform.rotation;
 StartCoroutine(RotateObject (transform, rotateTo, rotateFrom, 0.5f));
  Debug.Log ("semi");
  mode = 2;
    Prebacaj.modeOfFire = 2;
     statusno.GetComponent<UnityEngine.UI.Image>().sprite = sprite[1];
  break;

 }
 }
 }

    public IEnumerator RotateObject(Transform thisTransform, Quaternion startPos, Quaternion endPos, float time) {
     float i = 0.0f;
     // With time 0.5, rate is 2, so the rotation ends after about half a second; Quaternion.Lerp
     // clamps the overshoot of the last frame.
     float rate = 1/time;
     while (i < 1.0f) {
         i += Time.deltaTime * rate;
         thisTransform.transform.rotation = Quaternion.Lerp(startPos, endPos, i);
         yield return null;
     }
 }

public void DisableTouch (bool setBool) {
    isOptions = setBool;
    
    

}

}
