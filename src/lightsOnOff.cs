/*
 * Toggles a light when this object is tapped while options are closed. LightSlika's active state
 * follows isOn, button follows isOn (or its opposite when inverseButton is set), and the sound
 * plays both ways.
 */
using UnityEngine;

[System.Serializable]
public class lightsOnOff : MonoBehaviour {
public bool isOn;
public GameObject button;
public GameObject LightSlika;
public AudioSource sound;

public bool inverseButton;
 public void Start() {
 // Only the flag is reset, and LightSlika and button keep their scene state, so the first tap
 // turns the light on whatever the scene shows.
 isOn = false;
 }
 
    public void Update(){
    for (var x=0; x<Input.touches.Length; x++) {
 Touch touch = Input.touches[x];    
 Ray Pos = Camera.main.ScreenPointToRay(touch.position);  
 RaycastHit hit2;
  if (Physics.Raycast(Pos, out hit2, 1000) && hit2.collider.gameObject == gameObject)
							{
							switch (touch.phase) {
							 case TouchPhase.Began:
							 if (!Prebacaj.isOptions) UkljuciSvetlo();
							 break;
							

				
							}
							}
							}
							}
		
		public void UkljuciSvetlo() {
		if (isOn==false) {
        isOn = true;
        if (inverseButton==false) button.SetActive(true);
        else button.SetActive(false);
        LightSlika.SetActive(true);
        sound.Play();
        }
        else {
        isOn = false;
         if (inverseButton==false) button.SetActive(false);
         else button.SetActive(true);
         LightSlika.SetActive(false);
         sound.Play();
                }}


	}
