/*
 * Handles touches on this object, found with a raycast through the main camera. A touch that
 * begins on it restarts lrcbure1 and advances the shared Prebacaj.posCount from 1 to 5, copying
 * each value into bureAnimator. While the revolver has a hammer, SmithtRep on the rep object is
 * off during the touch. Nothing starts while Prebacaj.isOptions is true.
 */
using UnityEngine;

[System.Serializable]
public class SmithPlayAnim : MonoBehaviour {

	private Animator animBure;
	private Prebacaj preb;
	private SmithBureRotate rotate;
	private GameObject bureImage;



			public static bool locked;






	private GameObject hammer;

	// Use this for initialization
	public AudioSource SpinSound;

	public Animator bureAnimator;

	
			public virtual void     Start() {
		
		
		animBure = GetComponent<Animator>();
		hammer = GameObject.FindGameObjectWithTag("rep");
		bureImage = GameObject.FindGameObjectWithTag("burence image");
		
		preb = GameObject.FindGameObjectWithTag("ok").GetComponent<Prebacaj>();
		rotate = GameObject.FindGameObjectWithTag("burence image").GetComponent<SmithBureRotate>();
		
	}
	
	// Update is called once per frame
		public virtual void     Update() {
		
		for (int i = 0; i < Input.touches.Length; i ++) {
			
			var  touch = Input.touches[i];
			
			var ray = Camera.main.ScreenPointToRay(touch.position);
			RaycastHit hit;
			
			// Every phase is handled only while the touch's ray hits this object, so a touch that
			// ends off the object leaves SmithtRep disabled.
			if(Physics.Raycast(ray, out hit, 1000) && hit.collider.gameObject == this.gameObject) {
			
			switch(touch.phase)
			{
				case TouchPhase.Began :
					
					if (Prebacaj.isOptions == false) {
						if(preb.revolver.withHammer ) hammer.GetComponent<SmithtRep>().enabled = false;
						
						PlayAnim();
					}
					
					
				break;
				
				
				case TouchPhase.Moved :
					
				break;
				
				
				case TouchPhase.Ended :
					// The spin is started, so the hammer script is switched back on.
					if(preb.revolver.withHammer ) hammer.GetComponent<SmithtRep>().enabled = true;
				break;
				
				
				case TouchPhase.Canceled :
				break;
				
			}
			
			}
			
		}
		
}
	
	
		public virtual void     PlayAnim() {
         

		// Layer 0 at normalized time 0 restarts the state from its beginning, even if it is
		// already playing.
		animBure.Play("lrcbure1", 0, 0);
			

		// For example, posCount 5 wraps to 1. Any value outside 1 to 5 matches no case, so the
		// animation still plays but the count and bureAnimator stay as they were.
		switch(Prebacaj.posCount)
		{
			
			
			case 1 : 
					Prebacaj.posCount = 2;
					
					
					
					bureAnimator.SetInteger("PosCount", 2);
					break;
					
			case 2 : 
					Prebacaj.posCount = 3;
					
					

					bureAnimator.SetInteger("PosCount", 3);
					break;
				
			case 3 : 
					Prebacaj.posCount = 4;
					

					bureAnimator.SetInteger("PosCount", 4);
					break;
		
		                                                                                                                        
			case 4 : 
				Prebacaj.posCount = 5;


					bureAnimator.SetInteger("PosCount", 5);
					break;
                                                                                       
		
				
			case 5 : 
					Prebacaj.posCount = 1;
					

					bureAnimator.SetInteger("PosCount", 1);
					break;
			
			
		}
	}
	
 
		public virtual void     PlaySound() {
		SpinSound.Play();
	}
}
