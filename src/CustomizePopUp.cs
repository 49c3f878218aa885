/*
 * Opens and closes an options popup through the Animator. While it is open, it disables the
 * options button, blocks touch on Prebacaj and rotateOk (and on Reload and Repertir unless the
 * weapon is a revolver) and hides the gms objects. Closing reverses each of these steps.
 */
using UnityEngine;

[System.Serializable]
public class CustomizePopUp : MonoBehaviour {
private bool isShowing;
private Animator animator;

private UnityEngine.UI.Button bOptions;

private Repertir repertir; 
private Prebacaj prebacaj;
private Reload reload;
private rotateOk roatateok;

public GameObject[] gms;


 public void Start(){
   bOptions = GameObject.FindGameObjectWithTag("button options").GetComponent<UnityEngine.UI.Button>();
   animator = GetComponent<Animator>();
   prebacaj = GameObject.FindGameObjectWithTag("ok").GetComponent<Prebacaj>();
    // Reload and Repertir are looked up only for non-revolver weapons, and ShowHide checks the
    // same flag before using them, so otherwise they stay unassigned.
    if (!prebacaj.revolver.isRevolver) {
      reload = GameObject.FindGameObjectWithTag("magazin").GetComponent<Reload>();
      repertir = GameObject.FindGameObjectWithTag("rep").GetComponent<Repertir>();
       }
      roatateok = GameObject.FindGameObjectWithTag("ok").GetComponent<rotateOk>();
     }
   
    public void ShowHide () {
         if (!isShowing) {
         isShowing = true;
         animator.SetInteger ("data",1);
         // Opening clears any sub-panel selection left over from the last time the popup was open.
         animator.SetInteger ("show",0);
         bOptions.interactable=false;
         prebacaj.DisableTouch(true);
         if (!prebacaj.revolver.isRevolver) {
         reload.DisableTouch(true);
         repertir.DisableTouch(true);}
         roatateok.DisableTouch(true);
               
    for (var x=0; x<gms.Length; x++) gms[x].SetActive (false);
         
         }
          else {
          animator.SetInteger ("data",0);
          isShowing = false;
          bOptions.interactable=true;
          prebacaj.DisableTouch(false);
          if (!prebacaj.revolver.isRevolver) {
          reload.DisableTouch(false);
         repertir.DisableTouch(false);}
         roatateok.DisableTouch(false);
         for (var y=0; y<gms.Length; y++) gms[y].SetActive (true);
          }
         
        }

   
   
    /// <summary>
    /// Toggles the "show" parameter: asking for the value already set resets it to 0. So
    /// AnimSetInt(2) twice gives 2 then 0, while AnimSetInt(3) after 2 switches straight to 3.
    /// </summary>
    public void AnimSetInt (int broj) {
    if (animator.GetInteger("show")!=broj) animator.SetInteger ("show",broj);
               else animator.SetInteger ("show",0);
         }   
        }
