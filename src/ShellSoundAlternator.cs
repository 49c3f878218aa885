/*
 * Plays a shell sound on each particle collision, alternating between the "shell 1" and "shell 2"
 * sources. The constructor sets menja to 1 so the first hit uses "shell 1", and PlayOneShot lets
 * the sounds overlap.
 */
using UnityEngine;

[System.Serializable]
public class ShellSoundAlternator : MonoBehaviour {
 
 private AudioSource audios;
  private AudioSource audios2;
 private int menja;
 
 public ShellSoundAlternator () {
 menja=1;
 }

 public void Start () {
 
 audios = GameObject.Find ("sounds/shell 1").GetComponent<AudioSource>();
 audios2 = GameObject.Find ("sounds/shell 2").GetComponent<AudioSource>();
 
 }
 
 
 public void OnParticleCollision () {
if (menja==1) {
audios.PlayOneShot(audios.clip, 1);
 menja=2;
 }
 else {
audios2.PlayOneShot(audios2.clip, 1);
 menja=1;
 }

 }
}
