/*
 * Teleports a player who enters this trigger to a fixed spawn position through GameMaster.
 */
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;

public class Respawn : MonoBehaviour {

  private void OnTriggerEnter (Collider coll) {
    if (coll.tag == "Player") {
      GameMaster gm = coll.GetComponent<GameMaster> ();
      gm.Teleport (new Vector3 (-30f, 500f, 80f));
    }
  }

}
