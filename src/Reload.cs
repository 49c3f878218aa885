/*
 * Toggles this object between an open and a closed state when a touch ray hits it or the dugme
 * object, or when magazineClick is called, playing the animation clip named imePuske plus
 * "SanzerOut" forward to open and switching to the clip named imePuske plus "SanzerIn" to close.
 * Start must run first because it looks up the sounds, text, magBullet and components by name and
 * tag. Each toggle publishes the state through static flags on Prebacaj and Repertir. Each toggle
 * also starts a 0.6-second input lock and runs Animate, which plays the feedback effects chosen in
 * setttings on its MainObject.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.EventSystems;
using System.Collections;
using System.Collections.Generic;

[Serializable]
public class Reload : MonoBehaviour
{
    GameObject magBullet;

    private Animation anim;
    /// <summary>
    /// Flipped by every toggle; it decides whether the next toggle opens or closes.
    /// </summary>
    private bool isOpen = false;

    AudioSource MagSoundOut;
    AudioSource MagSoundIn;

    GlobalTime myglobalTime;

    Text TextBulletInfo;

    /// <summary>
    /// While true, touch and magazineClick toggles are ignored; DisableClick sets it for 0.6
    /// seconds after each toggle.
    /// </summary>
    bool disableM;
    public string imePuske;

    private Prebacaj prebacaj;
    private Repertir repertir;

    /// <summary>
    /// Static, so DisableTouch on any one Reload blocks input for every instance.
    /// </summary>
    [System.NonSerialized]
    public static bool isOptions;

    public GameObject dugme;

    Quaternion rotateTo;
    Quaternion rotateFrom;
    Vector3 startPos;
    Vector3 EndPos;

    [Header("Button Settings")]
    public Type setttings;

    public void Start()
    {
        rotateFrom = Quaternion.Euler(new Vector3(0, 0, 0));
        startPos = new Vector3(transform.localPosition.x - setttings.animationValue, transform.localPosition.y, transform.localPosition.z);
        EndPos = transform.localPosition;

        Type.onOffValue = false;

        isOptions = false;
        disableM = false;

        // GameObject.Find returns null when the path is missing, so GetComponent then throws and
        // the rest of Start is skipped.
        MagSoundIn = GameObject.Find("sounds/mag in").GetComponent<AudioSource>();
        MagSoundOut = GameObject.Find("sounds/mag out").GetComponent<AudioSource>();

        magBullet = GameObject.FindGameObjectWithTag("magazin bullet");

        myglobalTime = GameObject.FindGameObjectWithTag("ok").GetComponent<GlobalTime>();
        prebacaj = GameObject.FindGameObjectWithTag("ok").GetComponent<Prebacaj>();
        repertir = GameObject.FindGameObjectWithTag("rep").GetComponent<Repertir>();
        TextBulletInfo = GameObject.FindGameObjectWithTag("text").GetComponent<Text>();

        anim = GetComponent<Animation>();


    }
    public void Update()
    {
        if(isOptions == false)
        {
            for (int i = 0; i < Input.touches.Length; i++)
            {
             Touch touch = Input.touches[i];
             Ray ray = Camera.main.ScreenPointToRay(touch.position);
             RaycastHit hit = new RaycastHit();

             if(Physics.Raycast(ray, out hit, 1000))
             {
                int finger = touch.fingerId;

                // True means the finger is over a UI element, so that touch does not toggle.
                if (EventSystem.current.IsPointerOverGameObject(finger) == false)
                    if (hit.collider.gameObject == this.gameObject || hit.collider.gameObject == dugme.gameObject)
                    {
                       // Only the Began phase counts, so a held finger toggles once.
                       if(touch.phase == TouchPhase.Began)
                       {
                            if(disableM == false)
                                if (isOpen == false)
                                    Otvori();
                                else
                                    Zatvori();
                       }
                   
                    }
                }
            }
        }
        
    }

    public IEnumerator Animate()
    {
        if (setttings.rotate == true)
        {
            rotateFrom = Quaternion.Euler(new Vector3(0, 0, 0));
            // Example: animationValue 20 tilts MainObject to -20 degrees around z over 0.1
            // seconds, then returns it to 0.
            rotateTo = Quaternion.Euler(new Vector3(0, 0, -setttings.animationValue));
            StartCoroutine(Rotate(setttings.MainObject.transform, rotateFrom, rotateTo, 0.1f));
            // Rotate runs alongside this wait, so the tilt and hold take 0.4 seconds and the
            // return adds 0.1, about 0.5 seconds in all, inside the 0.6-second lock.
            yield return new WaitForSeconds(0.4f);
            // The return starts from the current world rotation; the next tilt starts from zero.
            rotateFrom = setttings.MainObject.transform.rotation;
            rotateTo = Quaternion.Euler(new Vector3(0, 0, 0));
            StartCoroutine(Rotate(setttings.MainObject.transform, rotateFrom, rotateTo, 0.1f));
        }

        if (setttings.translate == true)
            Log("translate");

        if (setttings.scale == true)
        {
            // The scale is set at once, not lerped, and after 0.3 seconds it is reset to 1, not to
            // the scale it had before.
            setttings.MainObject.transform.localScale = new Vector3(setttings.scaleValue, setttings.scaleValue, setttings.scaleValue);
            yield return new WaitForSeconds(0.3f);
            setttings.MainObject.transform.localScale = new Vector3(1, 1, 1);
        }

        if (setttings.OnOff == true)
            StartCoroutine(OnOff());
    }

    public IEnumerator OnOff()
    {
        setttings.MainObject.GetComponent<SpriteRenderer>().enabled = false;
        yield return new WaitForSeconds(0.2f);
        setttings.MainObject.GetComponent<SpriteRenderer>().enabled = true;
    }

    public IEnumerator Translate(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time)
    {
        float i = 0;
        float rate = 1.0f / time;

        // i grows by deltaTime divided by time; with time 0.1 at 60 fps it rises about 0.167 per
        // frame and reaches 1 in about six frames, and Lerp clamps i at 1 so the last frame lands
        // exactly on endPos.
        while (i < 1.0f)
        {
            i += Time.deltaTime * rate;
            thisTransform.localPosition = Vector3.Lerp(startPos, endPos, i);
            yield return null;
        }
    }

    public IEnumerator Scale(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time)
    {
        float i = 0;
        float rate = 1.0f / time;

        while (i < 1.0f)
        {
            i += Time.deltaTime * rate;
            thisTransform.transform.localScale = Vector3.Lerp(startPos, endPos, i);
            yield return null;
        }
    }

    public IEnumerator Rotate(Transform thisTransform, Quaternion startPos, Quaternion endPos, float time)
    {

        float i = 0;
        float rate = 1.0f / time;

        while (i < 1.0f)
        {
            i += Time.deltaTime * rate;
            // Writes world rotation, so the parent's rotation is replaced rather than added to.
            thisTransform.transform.rotation = Quaternion.Lerp(startPos, endPos, i);
            yield return null;
        }
    }

    public void Log(string message) { Debug.Log(message); }

    private IEnumerator DisableClick()
    {
        disableM = true;
        yield return new WaitForSeconds(0.6f);
        disableM = false;
    }

    public void PlaySoundIn() { MagSoundIn.Play();}
    public void PlaySoundOut() { MagSoundOut.Play(); }

    public void Otvori()
    {
        isOpen = true;
        // Speed 1 and time 0 replay the clip from its start wherever an earlier play left it.
        anim[imePuske + "SanzerOut"].speed = 1;
        anim[imePuske + "SanzerOut"].time = 0;
        anim.Play(imePuske + "SanzerOut");
        Repertir.outMagazin = true;
        Prebacaj.magOut = true;
        StartCoroutine(DisableClick());
        StartCoroutine(Animate());
    }

    public void Zatvori()
    {
        isOpen = false;
        Prebacaj.magOut = false;
        anim[imePuske + "SanzerOut"].speed = -1;
        anim[imePuske + "SanzerOut"].time = anim[imePuske + "SanzerOut"].length;
        anim.Play(imePuske + "SanzerIn");

        // Closing copies myglobalTime.Count into Prebacaj.countt and shows the same number in
        // TextBulletInfo.
        Prebacaj.countt = myglobalTime.Count;
        Repertir.outMagazin = false;
        TextBulletInfo.text = myglobalTime.Count.ToString();

        StartCoroutine(DisableClick());
        StartCoroutine(Animate());
    }

    public void magazineClick()
    {
        // Same guards as the touch path in Update, for callers outside it.
        if(isOptions == false)
            if (disableM == false)
            {
                if (isOpen == false)
                    Otvori();
                else
                    Zatvori();
            }
    }

    public void DisableTouch(bool setBool)
    {
        isOptions = setBool;
    }

    public void CheckForCount()
    {
        // When the count is 0, magBullet is hidden and Repertir.firstTimeRep is cleared; SetActive
        // shows magBullet again.
        if (Prebacaj.countt == 0)
        {
            magBullet.SetActive(false);
            Repertir.firstTimeRep = false;
        }
    }

    public void SetActive() { magBullet.SetActive(true);}

}
