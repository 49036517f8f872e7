/*
 * Has the player's GameMaster say Text for Duration on entry, then destroys this object when
 * SayOnce is set.
 */
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;

public class SayThis : MonoBehaviour {

  public string Text;
  public float Duration;
  public bool SayOnce;

  private void OnTriggerEnter (Collider coll) {
    if (coll.tag == "Player") {
      GameMaster gm = coll.GetComponent<GameMaster> ();
      gm.Say (Text, Duration);
      if (SayOnce) {
	Destroy (gameObject);
      }
    }
  }

}
