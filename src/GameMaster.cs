/*
 * Holds the player's score and their voice-over. Say shows a line in Speech, plays the thought
 * sound and starts a coroutine that fades the line out. Teleport moves the player and plays the
 * port sound. Trigger scripts fetch this component from the player collider.
 */
using UnityEngine;
using System.Collections;
using UnityStandardAssets.Characters.FirstPerson;
using UnityEngine.UI;

public class GameMaster : MonoBehaviour {

  public int MaxScore = 4;
  public int Score { get; set; }

  private FirstPersonController fps;
  private Camera cam;

  public AudioSource MyAudio, MyMusic;
  public AudioClip ThoughtSound, PortSound;
  public Text Speech;
  public float SpeechFadeDuration = 2f;

  private void Start () {
    fps = GetComponent<FirstPersonController> ();
    cam = GetComponentInChildren<Camera> ();
    Say ("I think I forgot something...", 5f);
    Score = 0;
  }

  public void Teleport (Vector3 position) {
    transform.position = position;
    MyAudio.clip = PortSound;
    MyAudio.Play ();
  }

  public void Say (string text, float dur) {
    // Cancels an earlier fade so the old coroutine cannot fade out the new line.
    StopAllCoroutines ();
    Color c = Speech.color;
    c.a = 1f;
    Speech.color = c;
    StartCoroutine (MakeSpeech (text, dur));
    MyAudio.clip = ThoughtSound;
    MyAudio.Play ();
  }

  IEnumerator MakeSpeech (string text, float dur) {
    Speech.text = text;
    yield return new WaitForSeconds (dur);
    Color _c = Speech.color;
    while (_c.a > 0f) {
      // Alpha falls by SpeechFadeDuration per second, so a value of 2 fades the line in half a
      // second.
      _c.a -= SpeechFadeDuration * Time.deltaTime;
      Speech.color = _c;
      yield return new WaitForEndOfFrame ();
    }
  }

}
