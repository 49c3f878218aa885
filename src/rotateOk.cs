/*
 * Animates this object as a pressed button. A touch that begins on it either rotates it to minus
 * animationValue degrees about z or moves it along local x by minus animationValue; ending or
 * cancelling that touch eases it back. lockedTouch keeps a new press from starting while one is
 * running. The static isOptions, set through DisableTouch, turns off touch handling for every
 * instance.
 */
using UnityEngine;
using System.Collections;
using System;

[System.Serializable]
public class rotateOk : MonoBehaviour {



    private bool isTouching = false;
    private bool lockedTouch = false;

    private Transform from, to;
    public bool isRotateType = true;
    public float      animationValue         = 0f     ;

    private Quaternion rotateTo;
    private Quaternion rotateFrom;
    private Vector3 startPos;
    private Vector3 EndPos;

	// Use this for initialization
	public virtual void     Start() {
		isTouching = false;

			rotateFrom = Quaternion.Euler(new Vector3(0,0,0));
		// startPos is the pressed position, animationValue below the resting x captured in EndPos;
		// for example, x 10 with animationValue 2 gives 8.
		startPos          = new Vector3  (this.transform.localPosition.x - animationValue, this.transform.localPosition.y, this.transform.localPosition.z);
		EndPos          = new Vector3  (this.transform.localPosition.x                ,this.transform.localPosition.y, this.transform.localPosition.z);
 
	}
    // Update is called once per frame
    public virtual void     Update() {
		if (! isOptions) {
			for (int i    =  0; i < Input.touches.Length; i ++) {
				var  touch  =   Input.touches[i];
			    var     ray = Camera.main.ScreenPointToRay(touch.position);
				RaycastHit hit;
				switch(touch.phase) {
					case TouchPhase.Began :
					if(Physics.Raycast(ray, out hit, 1000) && hit.collider.gameObject == this.gameObject) {

						isTouching = true;
						// A press animation starts only when none is running, but isTouching is
						// still set, so the release below runs FinishHim anyway.
						if (! lockedTouch) {
							lockedTouch = true;
							if (isRotateType) {
							rotateTo = Quaternion.Euler(new Vector3(0,0,-animationValue));
							StartCoroutine(RotateObject(this.transform, rotateFrom, rotateTo, 0.07f));
							}else
							{
								StartCoroutine(okTranslate(this.transform, EndPos,  startPos, 0.05f));
							}
						}

					}
				break;

				case TouchPhase.Moved :
				
					break;


				case TouchPhase.Ended :
					if (isTouching) {
						FinishHim();
						isTouching = false;
					}
					break;


				case TouchPhase.Canceled :
					
					if (isTouching) {
						FinishHim();
						isTouching = false;
					}
					break;

				}
			
			}
		}
	
	}

	public virtual void FinishHim()
	{
		lockedTouch = true;
		if (isRotateType) {
			rotateFrom = this.transform.rotation;
			rotateTo = Quaternion.Euler(new Vector3(0, 0, 0));
			StartCoroutine(RotateObject(this.transform, rotateFrom, rotateTo, 0.09f));
		}
		else
		{
		   StartCoroutine(okTranslate(this.transform, startPos, EndPos, 0.09f));
		}

	}

	public virtual IEnumerator RotateObject(Transform thisTransform, Quaternion  startPos, Quaternion   endPos, float time   ) {
		float     i                  = 0f;

   	     // With rate at 1/time, i reaches 1 after about time seconds. With time 0.07 and 0.02 s
   	     // frames, i grows by about 0.29 per frame, so the loop ends after 4 frames and the last
   	     // Lerp is clamped to the end rotation.
   	     float     rate           = 1/time;
    	    while (i< 1) {
			     i += Time.deltaTime * rate;
				thisTransform.transform.rotation = Quaternion.Lerp(startPos, endPos, i);
		        yield return null;
   		 }


	// Clearing lockedTouch lets the next touch start a press, and resetting rotateFrom makes that
	// press start from zero rotation.
	lockedTouch = false;
	     rotateFrom = Quaternion.Euler(new Vector3(0, 0, 0));
   	 }


public virtual IEnumerator okTranslate(Transform  bullettransform, Vector3 startPos, Vector3 endPos, float time )
	{
      float	i                  = 0f;

   	     float     rate           = 1/time;
	      while (i< 1) {

			    i += Time.deltaTime * rate;
				bullettransform.localPosition = Vector3.Lerp(startPos, endPos, i);
		       yield return null;
			}

     
    lockedTouch = false;
	}

	public     static bool isOptions          ;
	        public virtual void DisableTouch(bool    setBool) {
		isOptions = setBool;
	}
}
