/*
 * A collectible trigger: when the player enters, it raises the score, shows progress or a final
 * line, teleports the player to Target and destroys itself.
 */
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;

public class Mystery : MonoBehaviour {

  public Transform Target;

  private void OnTriggerEnter (Collider coll) {
    if (coll.tag == "Player") {
      GameMaster gm = coll.GetComponent<GameMaster> ();
      gm.Score ++;
      if (gm.Score >= gm.MaxScore) {
	gm.Say ("That's the last", 4f);
      }
      else {
	gm.Say(gm.Score + " / " + gm.MaxScore, 3f);
      }
      gm.Teleport (Target.position);
      Destroy (gameObject);
    }
  }

}
