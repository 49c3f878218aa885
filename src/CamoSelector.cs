/*
 * Restores a saved sprite at Start: the int stored under ImePuske[brojPuske] is used as an index
 * into sprites. SaveCamo writes under that same key, so the choice shows from the next Start.
 */
using UnityEngine;

[System.Serializable]
public class CamoSelector : MonoBehaviour {



	public string []     ImePuske         = new string[] { "" };
	public int          brojPuske           ;
	public Sprite[]    sprites     ;
	private 	int 		broj;


    // Use this for initialization
    public virtual void     Start() {
	    if(PlayerPrefs.HasKey(ImePuske[brojPuske])){
	    broj = PlayerPrefs.GetInt(ImePuske[brojPuske]);
		GetComponent<SpriteRenderer>().sprite = sprites[broj];
	}
	
	}
	public virtual void     SaveCamo(int    broj) {
		PlayerPrefs.SetInt(ImePuske[brojPuske], broj);
	}
}
