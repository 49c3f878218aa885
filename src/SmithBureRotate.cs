/*
 * Passes integers to this object's Animator: RotateWhell sets PosCount and RotateWhellRulet sets
 * rulet. Start must run before either call, since it caches the Animator they use.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class SmithBureRotate : MonoBehaviour {

	public GameObject bullet1;
	public GameObject bullet2;
	public GameObject bullet3;
	public GameObject bullet4;
	public GameObject bullet5;
	public GameObject bullet6;

	public Text text1;

	private Animator animtor;

	// Use this for initialization
	public virtual void		Start () {
		animtor = GetComponent<Animator>();
		
		
		
	}
	
	// Update is called once per frame
	public virtual void		Update () {
		
	}

    public virtual void RotateWhell(int broj) {
		animtor.SetInteger("PosCount", broj);
	}

    public virtual void RotateWhellRulet(int broj1) {
		animtor.SetInteger("rulet", broj1);
	}

}
