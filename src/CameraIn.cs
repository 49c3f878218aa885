/*
 * Zooms the main orthographic camera in and out when this object is tapped, as seen through the
 * camera named "camera options", or when mZoom is called. Each zoom is a coroutine that lerps
 * orthographicSize and the camera position together, flips isZoomed at its start and sets the +/-
 * label only when it finishes. Update, zoom and DisableClick share the disableM flag, so a new
 * zoom cannot start while one is still running.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CameraIn : MonoBehaviour {
 
   private Camera CamButtons;

 
 private bool isZoomed = false;
 private Camera mCamera;
 

 private float normalSize;
 public float zoomedSize;
 
 public float duration;
 
 /// <summary>
 /// Taken from this object's position in Start, but written to the main camera's transform at the
 /// end of each zoom-out.
 /// </summary>
 private Vector3 startPos = new Vector3();
 public Vector3 endPos = new Vector3();
 
 private UnityEngine.UI.Text text;
 private bool disableM = false;
 
 public void Start() {  
 
  startPos = transform.position; 
  CamButtons = GameObject.Find("camera options").GetComponent<Camera>();
  

 mCamera = Camera.main;
 // Captured once, so any change to the camera size made elsewhere after Start is undone by the
 // next zoom-out.
 normalSize = mCamera.orthographicSize;
 text = GameObject.Find("Canvas/status/zoom lupa/zoom").GetComponent<UnityEngine.UI.Text>();
 
 
 disableM =false;
 
 }
 
 
 public void Update () {
  for (var x=0; x<Input.touches.Length; x++) {
 Touch touch = Input.touches[x];    
 Ray Pos = CamButtons.ScreenPointToRay(touch.position);
 RaycastHit hit2;
  if (Physics.Raycast(Pos, out hit2, 1000) && hit2.collider.gameObject == gameObject)
							{                         
							switch (touch.phase) {
							 case TouchPhase.Began:
							  // DisableClick blocks new zooms for 0.5 seconds, or the whole zoom if
							  // longer, after each zoom starts, so rapid taps cannot stack coroutines.
							  if (!disableM) StartCoroutine (zoom());
							 
							 break;
							

							
							}
							}
							}

    }


 
 
 public void mZoom () {
 
           
  StartCoroutine (zoom());
 
 }
 
 
private IEnumerator DisableClick () {

            disableM = true;
       yield return new WaitForSeconds (Mathf.Max(0.5f, duration / 3));
                   disableM = false;
                  
}
 
 public IEnumerator zoom () {
 
             if (!disableM) {
             if (!isZoomed) {
              isZoomed = true;
            
              float i = 0;
               // The lerp reaches 1 after duration/3 seconds: with duration 1.5, rate is 2 and the
               // zoom takes about 0.5 s. Mathf.Lerp and Vector3.Lerp clamp the overshoot of the
               // last frame, so the end values are exact.
               float rate = 3/duration;
               
                  StartCoroutine(DisableClick());
                
                   while (i < 1.0f) {
                    i += Time.deltaTime * rate;
                   mCamera.orthographicSize = Mathf.Lerp(normalSize, zoomedSize, i);
                   mCamera.transform.position = Vector3.Lerp(startPos, endPos, i);
                   yield return null;
                   }
                    text.text="-"; 
                   }
               else {
                  isZoomed = false;
            
              float i1 = 0;
               float rate1 = 3/duration;

               

                  StartCoroutine(DisableClick());
               
                   while (i1 < 1) {
                   i1 += Time.deltaTime * rate1;
                   mCamera.orthographicSize = Mathf.Lerp(zoomedSize, normalSize, i1);
                   mCamera.transform.position = Vector3.Lerp(endPos, startPos, i1);
                   yield return null;
                   }
                    
                    text.text="+";    
                      
                   }
			}
}
 
 
}
