/*
 * Speaks the next entry of Lines each time the player enters, at most once per second. Past the
 * end it restarts when Loop is set and otherwise repeats the last line.
 */
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;

public class SayArray : MonoBehaviour {

  public string[] Lines;
  public float Duration;
  public bool Loop;

  private int i = 0;
  private float LastSpeech = 0f;

  void OnTriggerEnter (Collider coll) {
    if (coll.tag == "Player" && Time.time > LastSpeech + 1f) {
      LastSpeech = Time.time;
      GameMaster gm = coll.GetComponent<GameMaster> ();
      string line;
      if (i >= Lines.Length) {
	if (Loop) {
	  i = 0;
	  line = Lines [i];
	}
	else {
	  line = Lines [Lines.Length - 1];
	}
      }
      else {
	line = Lines [i];
      }
      i ++;
      gm.Say (line, Duration);
    }
  }

}
