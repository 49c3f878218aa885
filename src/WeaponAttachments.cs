/*
 * Attaches and removes weapon parts. Each toggle method either slides a part in local space
 * between its Start position and its end position, or turns both iron sights between 0 and 90
 * degrees about z, and then stores a numeric code in PlayerPrefs. Parts one to four, the silencer
 * and the irons all write to the single key ImePuske, so only the last change is kept, while item5
 * writes to the key special. Start replays a stored on code by calling the matching toggle, which
 * reattaches that one part.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class WeaponAttachments : MonoBehaviour {
private Prebacaj prebacaj;
public string ImePuske;
public string special;


public GameObject item1;
    /// <summary>
    /// Start positions are read from the items in Start, so each item has to be at its detached
    /// position when the scene loads.
    /// </summary>
    private Vector3 startPos1;
   public Vector3 endPos1 = new Vector3();
    /// <summary>
    /// The On flags have to be false at Start: Start reattaches a part by toggling it, so a flag
    /// already true would detach the part instead.
    /// </summary>
    public bool FirstPartOn;
    
    public bool smeta1;
 
    public GameObject item2;
   private Vector3 startPos2;
   public Vector3 endPos2 = new Vector3();
    public bool SecondPartOn;
 	
 	public bool smeta2;
 	
 	public GameObject item3;
    private Vector3 startPos3;
   public Vector3 endPos3 = new Vector3();
    public bool ThirdPartOn;
 
     public bool smeta3;
 
    public GameObject item4;
    private Vector3 startPos4;
   public Vector3 endPos4 = new Vector3();
    public bool FourthPartOn;

     public bool smeta4;

  
   public GameObject item5;
    private Vector3 startPos5;
   public Vector3 endPos5 = new Vector3();
    public bool FifthPartOn;

     public bool smeta5;
     
    public GameObject itemS;
    private Vector3 startPosS;
   public Vector3 endPosS = new Vector3();
    public bool SilencerOn;

     public bool smetaS;
    
 	 public GameObject iron1;
    
    public GameObject iron2;
    public bool IronRotated;
    
    
     private Quaternion rotateTo;
 private Quaternion rotateFrom;
 
    public void Start () {
   if (item1 != null) startPos1 = item1.transform.localPosition;
   if (item2 != null) startPos2 = item2.transform.localPosition;
   if (item3 != null) startPos3 = item3.transform.localPosition;
   if (item4 != null) startPos4 = item4.transform.localPosition;
   if (item5 != null) startPos5 = item5.transform.localPosition;
   if (itemS != null) startPosS = itemS.transform.localPosition;
   
   prebacaj = GameObject.FindGameObjectWithTag("ok").GetComponent<Prebacaj>();
   
    rotateFrom = Quaternion.Euler(new Vector3(0, 0, 0));
 rotateTo = Quaternion.Euler(new Vector3(0, 0, 90));
 
     	   	// Only the on codes 1, 3, 5, 7, 11 and 13 match here. Off codes, and a missing key
     	   	// (read as 0), leave every part detached. The called toggle writes the same code back.
     	   	switch (PlayerPrefs.GetInt(ImePuske)) {
 
 case 1:
 ObjectOne();
 break;

 case 3:
 ObjectTwo();
 break;
 
 case 5:
 ObjectThree();
 break;
 
 case 7:
 ObjectFour();
 break;
 
 case 11:
 ItemSilencer();
 break;
 
 case 13:
 IronRotate();
 break;
 
 }
 	 // 357 is the on code for item5 and 77 is its off code.
 	 switch (PlayerPrefs.GetInt(special)) {
 
 case 357:
 SpecalCase();
 break;
 }
     	}
    
     /// <summary>
     /// Each toggle flips its flag first, then writes the odd on code or the even off code (1/2,
     /// 3/4, 5/6, 7/8) and starts the slide. The item has to be assigned, because only Start guards
     /// against null items.
     /// </summary>
     public void ObjectOne() {
        if (!FirstPartOn) {
       FirstPartOn = true;
       // Among the toggles, only this one touches its smeta flag; the DiableItem methods clear
       // theirs.
       smeta1 = true;
       PlayerPrefs.SetInt(ImePuske,1);
      
         StartCoroutine (MoveObject(item1.transform, startPos1, endPos1, 0.5f));
        }
        else {
        FirstPartOn = false;
        PlayerPrefs.SetInt(ImePuske,2);
         StartCoroutine (MoveObject(item1.transform, endPos1, startPos1, 0.5f));
          smeta1 = false;
        }}
        
        public void ObjectTwo() {
        if (!SecondPartOn) {
       SecondPartOn = true;
       PlayerPrefs.SetInt(ImePuske,3);
      
         StartCoroutine (MoveObject(item2.transform, startPos2, endPos2, 0.5f));
        }
        else {
        SecondPartOn = false;
        PlayerPrefs.SetInt(ImePuske,4);
         StartCoroutine (MoveObject(item2.transform, endPos2, startPos2, 0.5f));
                }}
       
        public void ObjectThree() {
        if (!ThirdPartOn) {
       ThirdPartOn = true;
       PlayerPrefs.SetInt(ImePuske,5);
      
         StartCoroutine (MoveObject(item3.transform, startPos3, endPos3, 0.5f));
        }
        else {
        ThirdPartOn = false;
        PlayerPrefs.SetInt(ImePuske,6);
         StartCoroutine (MoveObject(item3.transform, endPos3, startPos3, 0.5f));
                }}
         
         public void ObjectFour() {
        if (!FourthPartOn) {
       FourthPartOn = true;
       PlayerPrefs.SetInt(ImePuske,7);
      
         StartCoroutine (MoveObject(item4.transform, startPos4, endPos4, 0.5f));
        }
        else {
        FourthPartOn = false;
        PlayerPrefs.SetInt(ImePuske,8);
         StartCoroutine (MoveObject(item4.transform, endPos4, startPos4, 0.5f));
                }}
                
     /// <summary>
     /// The DiableItem methods do nothing when the part is already off, so they can be called
     /// without checking its state first.
     /// </summary>
     public void DiableItem1() {
     if (FirstPartOn) {
     FirstPartOn = false;
     StartCoroutine(MoveObject (item1.transform, endPos1, startPos1, 0.5f));
      smeta1 = false;
      PlayerPrefs.SetInt(ImePuske,2);
     }
     }
     
    public void DiableItem2() {
     if (SecondPartOn) {
     SecondPartOn = false;
      StartCoroutine(MoveObject (item2.transform, endPos2, startPos2, 0.5f));
      smeta2 = false;
       PlayerPrefs.SetInt(ImePuske,4);
     }
     }
     
     /// <summary>
     /// Like items 1 and 2, this and item 4 save their off code, so Start does not attach them again.
     /// </summary>
     public void DiableItem3() {
     if (ThirdPartOn) {
     ThirdPartOn = false;
      StartCoroutine(MoveObject (item3.transform, endPos3, startPos3, 0.5f));
      smeta3 = false;
      PlayerPrefs.SetInt(ImePuske,6);
     }
     }
     
     public void DiableItem4() {
     if (FourthPartOn) {
     FourthPartOn = false;
      StartCoroutine(MoveObject (item4.transform, endPos4, startPos4, 0.5f));
      smeta4 = false;
      PlayerPrefs.SetInt(ImePuske,8);
     }
     }
     
     /// <summary>
     /// Writes the off code to the special key rather than to ImePuske, so the code stored for the
     /// other parts is kept.
     /// </summary>
     public void DiableItem5Spec () {
     if (FifthPartOn) {
     FifthPartOn = false;
      StartCoroutine(MoveObject (item5.transform, endPos5, startPos5, 0.5f));
      PlayerPrefs.SetInt(special,77);
     }
     }
     
      public void DiableItemIron () {
     if (IronRotated) {
     IronRotated = false;
      StartCoroutine(RotateObject (iron1.transform, rotateTo, rotateFrom, 0.5f));
	 StartCoroutine(RotateObject (iron2.transform, rotateTo, rotateFrom, 0.5f));
      PlayerPrefs.SetInt(ImePuske,132);
     }
     }
     
     public void SpecalCase() {
        if (!FifthPartOn) {
       FifthPartOn = true;
      
      
         StartCoroutine (MoveObject(item5.transform, startPos5, endPos5, 0.5f));
         PlayerPrefs.SetInt(special,357);
        }
        else {
        FifthPartOn = false;
       
       
         StartCoroutine (MoveObject(item5.transform, endPos5, startPos5, 0.5f));
          PlayerPrefs.SetInt(special,77);
                }}
     
     /// <summary>
     /// Prebacaj.isSuppressor is static, so the silencer state is shared by every Prebacaj; 11 and
     /// 112 are the on and off codes.
     /// </summary>
     public void ItemSilencer() {
        if (!SilencerOn) {
       SilencerOn = true;
       CallSilencer(true);
       StartCoroutine (MoveObject(itemS.transform, startPosS, endPosS, 0.5f));
        PlayerPrefs.SetInt(ImePuske,11);
        }
        else {
        SilencerOn = false;
        CallSilencer(false);
        Prebacaj.isSuppressor=false;
         StartCoroutine (MoveObject(itemS.transform, endPosS, startPosS, 0.5f));
         PlayerPrefs.SetInt(ImePuske,112);
                }}
     
     /// <summary>
     /// Rotations set localRotation to the fixed angles of 0 and 90 degrees about z rather than
     /// adding to the current angle; 13 and 132 are the on and off codes.
     /// </summary>
     public void IronRotate() {
        if (!IronRotated) {
       IronRotated = true;
       
      
        StartCoroutine(RotateObject (iron1.transform, rotateFrom, rotateTo, 0.5f));
	 StartCoroutine(RotateObject (iron2.transform, rotateFrom, rotateTo, 0.5f));
        
	PlayerPrefs.SetInt(ImePuske,13);
        }
        else {
        IronRotated = false;
       
       
         StartCoroutine (RotateObject (iron1.transform, rotateTo, rotateFrom, 0.5f));
	 StartCoroutine(RotateObject (iron2.transform, rotateTo, rotateFrom, 0.5f));
          PlayerPrefs.SetInt(ImePuske,132);
                }}
     
     public void CallSilencer(bool bValue){
                        Prebacaj.isSuppressor = bValue;
                        }
     

       public IEnumerator MoveObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time) {
     float i = 0.0f;
     // With time 0.5, rate is 2, so the slide ends after about 0.5 s. Vector3.Lerp clamps the
     // overshoot of the last frame, so the item stops exactly at endPos.
     float rate = 1/time;
     while (i < 1.0f) {
         i += Time.deltaTime * rate;
         thisTransform.localPosition = Vector3.Lerp(startPos, endPos, i);
         yield return null;
     }
 }
 
 public IEnumerator RotateObject(Transform thisTransform, Quaternion startPos, Quaternion endPos, float time) {
     float i = 0.0f;
     float rate = 1/time;
     while (i < 1.0f) {
         i += Time.deltaTime * rate;
         thisTransform.transform.localRotation = Quaternion.Lerp(startPos, endPos, i);
         yield return null;
     }
 }
}
