/*
 * Shows or hides target objects from an int saved under ImeObjekta, read once in Awake. SaveGM and
 * OnOff write that int, so its effect on the targets appears at the next Awake; OnOff also toggles
 * the object it is passed right away.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class SetActiveObject : MonoBehaviour {


	public string      ImeObjekta               = "neki go";
	public GameObject [] GmTarget;
	private bool isOn = false;

	// Use this for initialization
	public virtual void     Awake() {
		int     i;
		// A missing key reads as 0, which matches no case, so every target keeps its scene state.
		i = PlayerPrefs.GetInt (ImeObjekta);
		// OnOff's first toggle follows the saved state: 1 is on.
		isOn = i == 1;
		// Codes 1, 2 and 3 each leave exactly one of the first three non-null targets active, so
		// GmTarget needs at least three slots for them; the other codes each touch a single
		// target, and null entries are skipped.
		switch (i) {
			case 1 :
				if (GmTarget [0] != null) {
					GmTarget [0].SetActive (true);

				}
				if (GmTarget [1] != null) {
					GmTarget [1].SetActive (false);
				}
				if (GmTarget [2] != null) {
					GmTarget [2].SetActive (false);
				}
				break;


			case 2 :
				if (GmTarget [0] != null) {
					GmTarget [0].SetActive (false);
				}
				if (GmTarget [1] != null) {
					GmTarget [1].SetActive (true);
				}
				if (GmTarget [2] != null) {
					GmTarget [2].SetActive (false);
				}
				break;

			case 3 :
				if (GmTarget [0] != null) {
					GmTarget [0].SetActive (false);
				}
				if (GmTarget [1] != null) {
					GmTarget [1].SetActive (false);
				}
				if (GmTarget [2] != null) {
					GmTarget [2].SetActive (true);
				}
				break;
			
			case 11 :
				if (GmTarget [4] != null) {
					GmTarget [4].SetActive (true);
				}
				break;

			case 112 :
				if (GmTarget [4] != null) {
					GmTarget [4].SetActive (false);
				}
				Debug.Log (PlayerPrefs.GetInt (ImeObjekta));
				break;

			case 357 :
				if (GmTarget [0] != null) {
					GmTarget [0].SetActive (true);
				}

				break;
			
				case 77 :
				if (GmTarget [0] != null) {
					GmTarget [0].SetActive (false);
				}
				Debug.Log (PlayerPrefs.GetInt (ImeObjekta));

				break;
		}
	}
	public virtual void     SaveGM(int    broj) {
		PlayerPrefs.SetInt(ImeObjekta, broj);
	}
	/// <summary>
	/// OnOff stores 1 or 2, the same codes Awake uses to restore a state, and isOn starts from the
	/// saved value.
	/// </summary>
	public virtual void     OnOff(GameObject    gm) {
		if (!isOn) {
			isOn = true;
			gm.SetActive (true);
			PlayerPrefs.SetInt(ImeObjekta, 1);
		} else {
			isOn = false;
			gm.SetActive (false);
			PlayerPrefs.SetInt(ImeObjekta, 2);
		}
	}
}
