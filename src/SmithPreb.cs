using UnityEngine;

/// <summary>
/// The Smith revolver's trigger. SmithtRep sets readyToFire once its lever is cocked; a tap on this
/// collider then fires the chamber through Prebacaj and uncocks, so the next cock readies the next shot.
/// </summary>
[System.Serializable]
public class SmithPreb : MonoBehaviour {

	[System.NonSerialized]
	public static bool readyToFire;

	private Prebacaj prebacaj;
	private SmithtRep smithtRep;

	public virtual void Start() {
		prebacaj = GameObject.FindGameObjectWithTag("ok").GetComponent<Prebacaj>();
		smithtRep = GameObject.FindGameObjectWithTag("rep").GetComponent<SmithtRep>();
	}

	public virtual void Update() {
		for (int i = 0; i < Input.touches.Length; i ++) {
			var touch = Input.touches[i];
			var ray = Camera.main.ScreenPointToRay(touch.position);
			RaycastHit hit;
			// Not cocked, or with a menu open, the tap fires nothing.
			if (touch.phase == TouchPhase.Began && Physics.Raycast(ray, out hit, 1000) && hit.collider.gameObject == this.gameObject) {
				if (readyToFire && Prebacaj.isOptions == false) {
					StartCoroutine(prebacaj.DisableSprite());
					readyToFire = false;
					SmithtRep.canPlay = true;
					smithtRep.burenceAnimator.SetInteger("bure", 0);
				}
			}
		}
	}
}
