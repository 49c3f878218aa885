/*
 * Loads shells on touch. A touch that begins on this object, tested with a raycast through the
 * options camera, spawns an animated shell and raises the shared Prebacaj.countt shown in the
 * text, up to six. The delay flag is cleared on each load and set again by myWait 0.3 seconds
 * later, which allows one load per gap. Loading only happens while the rep object sits at x 0.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

[System.Serializable]
public class ShotgunAmmo : MonoBehaviour {

	private Animation  animationAmmo        ;
	private Text       text                 ;

	private Camera    cameraOptions        ;

	public Transform            point;
    public Transform            shellPrefab;
    public bool                 delay         = true;

	private Prebacaj          prebacaj;
	private GameObject        rep;

    // Use this for initialization
    public static bool isOptions        ;

        public virtual void     Start() {
		delay = true;
        isOptions = false;
	    animationAmmo = GetComponent<Animation>();
		// Start needs objects tagged ok, rep and camera options, plus Canvas/BulletInfoText, in
		// the scene; otherwise these lookups throw.
		prebacaj = GameObject.FindGameObjectWithTag("ok").GetComponent<Prebacaj>();
		text = GameObject.Find("Canvas/BulletInfoText").GetComponent<Text>();
		rep = GameObject.FindGameObjectWithTag("rep");
		cameraOptions      = GameObject.FindGameObjectWithTag("camera options").GetComponent<Camera>();
	}
	
        public virtual void     FixedUpdate() {
		for (int i = 0; i < Input.touches.Length; i ++) {

			var  touch = Input.touches[i];

			var ray = cameraOptions.ScreenPointToRay(touch.position);
			RaycastHit hit;

			if(touch.phase == TouchPhase.Began && Physics.Raycast(ray, out hit, 1000) && hit.collider.gameObject == this.gameObject) {

				if (rep.transform.position.x == 0) {
					TestAnimClone();
				}
			}
		}
	}






    
        public virtual void TestAnimClone() {
            // With countt at 5 a load goes ahead and makes it 6; from 6 on, no shell is added
            // until countt drops.
            if (Prebacaj.countt < 6 && delay) {



                delay = false;
                Animation shellAnimation = null;

                Prebacaj.countt += 1;
                text.text = "x " + Prebacaj.countt.ToString();

                var arTransform = Instantiate(shellPrefab, point.position, point.rotation);
                // The clone is destroyed 4.03 seconds after it spawns, whether or not its
                // animation has finished.
                Destroy(arTransform.gameObject, 4.03f);
        
                    shellAnimation = arTransform.GetComponent<Animation>();
                    shellAnimation["shotgun ammo in"].speed = 1;
                    shellAnimation.Play("shotgun ammo in");

                StartCoroutine (myWait());

               
            }
        }




        public virtual IEnumerator myWait() {
	       
	        // Only a touch's first frame loads a shell; this 0.3 second gap also ignores a tap
	        // that follows sooner.
	        yield return new WaitForSeconds(0.3f);
            delay = true;
        }






	public virtual void DisableTouch (bool setBool) {
		isOptions = setBool;
	}
}
