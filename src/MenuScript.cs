/*
 * Drives the main menu. BlurOn and BlurOff switch the BlurOptimized effect on the
 * MainCamera-tagged camera and block or restore touch on Prebacaj, rotateOk and, for non-revolver
 * weapons, Reload and Repertir. ShowHideMenu plays the open or close animation, toggles the build
 * button and hides or shows the gms objects, without touching the blur.
 */
using UnityEngine;

[System.Serializable]
public class MenuScript : MonoBehaviour {


 private Camera mainCamera;
 private Animation anim;

 private Prebacaj prebacaj;
 private Reload relaod;
 private Repertir repertir;
 
 private UnityEngine.UI.Button buttonBuild;
 private FireRate firerate;
 private rotateOk roatateok;

 public GameObject[] gms;
 private bool isOn;
  
    
 
 public void Start () {
 
 anim = GetComponent<Animation>();
 buttonBuild = GameObject.FindGameObjectWithTag("button build").GetComponent<UnityEngine.UI.Button>();
 mainCamera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
 
 prebacaj = GameObject.FindGameObjectWithTag("ok").GetComponent<Prebacaj>();
 
 // This is the same revolver check as in BlurOn and BlurOff, so these two lookups and their later
 // uses stay in step.
 if (!prebacaj.revolver.isRevolver) {
 relaod = GameObject.FindGameObjectWithTag("magazin").GetComponent<Reload>();
 repertir = GameObject.FindGameObjectWithTag("rep").GetComponent<Repertir>();
  
 }
 roatateok = GameObject.FindGameObjectWithTag("ok").GetComponent<rotateOk>();
 
}


 public void BlurOn () {

 mainCamera.GetComponent<UnityStandardAssets.ImageEffects.BlurOptimized>().enabled =true;	
 prebacaj.DisableTouch(true);
 if (!prebacaj.revolver.isRevolver) {
 relaod.DisableTouch(true);
 repertir.DisableTouch(true);
    }
 roatateok.DisableTouch(true);
}
    public void BlurOff() {
  mainCamera.GetComponent<UnityStandardAssets.ImageEffects.BlurOptimized>().enabled =false;
  prebacaj.DisableTouch(false);
  if (!prebacaj.revolver.isRevolver) {
 relaod.DisableTouch(false);
 repertir.DisableTouch(false);
   }
 roatateok.DisableTouch(false);
 
}

    public void ShowHideMenu() {
                    // isOn starts false, so the first call opens the menu and disables the build
                    // button.
                    if (isOn) {
                  
                    buttonBuild.interactable=true;
                    isOn = false;
                    anim.Play("menu close");
                    for (var x=0; x<gms.Length; x++) gms[x].SetActive (true);
                   
                    }
                    else {
                     
                    buttonBuild.interactable=false;
                    isOn = true;
                    anim.Play("menu open");
                    for (var y=0; y<gms.Length; y++) gms[y].SetActive (false);
                   
                    }

 }

}
