/*
 * Enables every button in the array at Start when the PlayerPrefs int under the key imepuske
 * equals PrefsBroj. After that, SetButtonsInteractable flips all the buttons together, and @bool
 * holds the direction of the next flip.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class ButtonInteractable : MonoBehaviour {
	
public bool @bool = true;
public Button[] buttons;
public string imepuske;
public int PrefsBroj;

 public void Start () {
      if (PlayerPrefs.GetInt(imepuske)==PrefsBroj) {
  for (var x=0; x<buttons.Length; x++) buttons[x].interactable = true;
	@bool=false;
	}
	else @bool=true;
	}

 public void SetButtonsInteractable () {
   if (@bool==true) {
   for (var x=0; x<buttons.Length; x++) buttons[x].interactable = true;
			 @bool=false;
			 }
   else {
   for (var y=0; y<buttons.Length; y++) buttons[y].interactable = false;
		 @bool=true;
		 }
	 }
	}
