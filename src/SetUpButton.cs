/*
 * Connects UI controls to handlers on gameplay components, once at Start. Buttons and menu
 * controls are looked up by fixed hierarchy paths under Canvas, and gameplay components by tag or
 * on the main camera. A listener is added only when its target component was found, so a scene
 * with no object for a tag leaves that control without a handler. The options toggles and the
 * slider are all routed to the Prebacaj component.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class SetUpButton : MonoBehaviour {


	private Button buttonFire;
	private Button buttonReload;
	private Button buttonRep;
	private Button buttonRateFire;
	private Button buttonZoom;

	private Prebacaj	prebacaj;
	private Reload		reload;
	private Repertir	repertir;
	private FireRate	rateOfFire;
	private CameraIn	cameraZoom;

	private MenuScript    menuScript        ;
	private CustomizePopUp customizePopUp   ;

	private Toggle      buttonAmmo        ;
	private Slider      buttonSlowMotion  ;
	private Toggle      buttonSmokeEffect ;
	private Toggle      buttonVibration   ;
	private Toggle      buttonShake       ;
	private Toggle      buttonScreenRotation;

	private Button bOptions;
	private Button bBuild;

	// Use this for initialization
	public virtual void     Start() {
		
	    // GameObject.Find only returns active objects, so each of these UI paths must name an
	    // active object when Start runs, or the GetComponent call on the null result throws.
	    menuScript            = GameObject.Find("Canvas/menu").GetComponent<MenuScript>();
	    customizePopUp        = GameObject.Find("Canvas/customize").GetComponent<CustomizePopUp>();
	    bOptions =	GameObject.Find("Canvas/options").GetComponent<Button>();
		bBuild = GameObject.Find("Canvas/build").GetComponent<Button>();


		buttonAmmo            = GameObject.Find("Canvas/menu/Unlimited").GetComponent<Toggle>();
		buttonSlowMotion      = GameObject.Find("Canvas/menu/slider").GetComponent<Slider>();
		buttonSmokeEffect     = GameObject.Find("Canvas/menu/Smoke").GetComponent<Toggle>();
		buttonVibration       = GameObject.Find("Canvas/menu/Vibration").GetComponent<Toggle>();
		buttonShake           = GameObject.Find("Canvas/menu/Shake").GetComponent<Toggle>();
		buttonScreenRotation  = GameObject.Find("Canvas/menu/Screen Rotation").GetComponent<Toggle>();

		buttonFire				= GameObject.Find("Canvas/status/FIRE").GetComponent<Button>();
		buttonReload			= GameObject.Find("Canvas/status/Reload").GetComponent<Button>();
		buttonRep				= GameObject.Find("Canvas/status/bullet_in 1").GetComponent<Button>();
		buttonRateFire			= GameObject.Find("Canvas/status/rate button").GetComponent<Button>();
		buttonZoom				= GameObject.Find("Canvas/status/zoom lupa/zoom").GetComponent<Button>();


		// Each tag is looked up twice, the first time to skip GetComponent when no object carries
		// it; the field then stays null, and the matching listener below is not added.
		if(GameObject.FindGameObjectWithTag ("ok") != null)
		prebacaj				= GameObject.FindGameObjectWithTag("ok").GetComponent<Prebacaj>();

		if(GameObject.FindGameObjectWithTag ("magazin") != null)
		reload					= GameObject.FindGameObjectWithTag("magazin").GetComponent<Reload>();
		
		if (GameObject.FindGameObjectWithTag ("rep") != null)
		repertir				= GameObject.FindGameObjectWithTag ("rep").GetComponent<Repertir> ();
		
		// Camera.main is the enabled camera tagged MainCamera; cameraZoom stays null if that
		// camera has no CameraIn, and the check below covers that case.
		cameraZoom				= Camera.main.GetComponent<CameraIn>();

		if (GameObject.FindGameObjectWithTag ("rate of fire") != null)
		rateOfFire				= GameObject.FindGameObjectWithTag ("rate of fire").GetComponent<FireRate>();

		if (prebacaj != null) {
			buttonFire.onClick.AddListener(prebacaj.FireClick);
		}
		if (reload != null) {
			buttonReload.onClick.AddListener(reload.magazineClick);
		}
		if (repertir != null) {
			buttonRep.onClick.AddListener (repertir.ClickDetectTarget);
		}
		if (rateOfFire != null) {
			buttonRateFire.onClick.AddListener(rateOfFire.SetMode);
		}
		if (cameraZoom != null) {
			buttonZoom.onClick.AddListener (cameraZoom.mZoom);
		}
		// Each options control is routed through BoolEventAdapter or FloatEventAdapter to a
		// Prebacaj method; without Prebacaj, none of these six controls gets a listener.
		if(prebacaj != null){
		buttonAmmo.onValueChanged.AddListener(BoolEventAdapter.Adapt(prebacaj.SetOptionAmmo));
		buttonSlowMotion.onValueChanged.AddListener(FloatEventAdapter.Adapt(prebacaj.SetTime));
		buttonSmokeEffect.onValueChanged.AddListener(BoolEventAdapter.Adapt(prebacaj.SetOptionSmoke));
		buttonVibration.onValueChanged.AddListener(BoolEventAdapter.Adapt(prebacaj.SetOptionVibrate));
		buttonShake.onValueChanged.AddListener(BoolEventAdapter.Adapt(prebacaj.SetOptionShake));
		buttonScreenRotation.onValueChanged.AddListener(BoolEventAdapter.Adapt(prebacaj.setScreenOrientation));
		}

		if (menuScript != null) {
			bOptions.onClick.AddListener (menuScript.ShowHideMenu);
		}

		if (customizePopUp != null) {
			bBuild.onClick.AddListener (customizePopUp.ShowHide);
		}
	}
}
