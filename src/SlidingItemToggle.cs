/*
 * Slides item1 between startPos1 and endPos1 in local space over 0.5 s when it is tapped, unless
 * options are open or a slide has just started. dugme is hidden as a slide starts and shown again
 * by MoveObject when the slide ends. DisableClick locks taps for 0.6 s, a little longer than the
 * slide, so taps cannot start overlapping slides.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class SlidingItemToggle : MonoBehaviour {

public GameObject dugme;

public GameObject item1;

    public Vector3 startPos1 = new Vector3();
   public Vector3 endPos1 = new Vector3();

    /// <summary>
    /// Inspector-set and never checked against item1's actual position; while it is false, the
    /// first tap slides item1 from startPos1.
    /// </summary>
    public bool IsOn = false;

  
  private bool disableM;

 
public void Start () {}
public void Update () {
  for (var x=0; x<Input.touches.Length; x++) {
 Touch touch = Input.touches[x];    
 Ray Pos = Camera.main.ScreenPointToRay(touch.position);  
 RaycastHit hit2;
  if (Physics.Raycast(Pos, out hit2, 1000) && hit2.collider.gameObject == item1.gameObject)
							{
							switch (touch.phase) {
							 case TouchPhase.Began:
							 if (!Prebacaj.isOptions && !disableM) ObjectOne();
							 break;
							

							
							}
							}
							}
							               
	}

/// <summary>
/// When called directly, this skips the disableM check that Update makes.
/// </summary>
public void ObjectOne() {

        if (!IsOn) {
       IsOn = true;
       if (dugme != null) dugme.SetActive(false);
      
         StartCoroutine (MoveObject(item1.transform, startPos1, endPos1, 0.5f));
         StartCoroutine (DisableClick ());
        }
        else {
        IsOn = false;
         if (dugme != null) dugme.SetActive(false);
         StartCoroutine (MoveObject(item1.transform, endPos1, startPos1, 0.5f));
         StartCoroutine (DisableClick ());
                }}
                
    public IEnumerator MoveObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time) {
     float i = 0.0f;
     float rate = 1/time;
     while (i < 1.0f) {
         i += Time.deltaTime * rate;
         thisTransform.localPosition = Vector3.Lerp(startPos, endPos, i);
         yield return null;
     }
     
      if (dugme != null) dugme.SetActive(true);
 }            

 private IEnumerator DisableClick () {

            disableM = true;
       yield return new WaitForSeconds (0.6f);
                   disableM = false;
                  
}                       
}
