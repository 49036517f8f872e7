/*
 * A waypoint trigger for cars. The first point a car touches becomes its home. A later point
 * either steers the car to NextPoint with this point's Boost flag or, at EndOfLine, returns the
 * car home.
 */
using UnityEngine;

public class NavPoint : MonoBehaviour {

  public Transform NextPoint;
  public bool EndOfLine, Boost;

  void OnTriggerEnter (Collider coll) {
    if (!coll.isTrigger) {
      CarController cc = coll.gameObject.GetComponent<CarController> ();

      if (cc) {
	if (cc.HomePoint == null) {
	  cc.HomePoint = transform;
	}
	if (!EndOfLine) {
	  cc.Turn (NextPoint);
	  Debug.Log("Turning car towards " + NextPoint);
	  cc.Boost = Boost;
	}
	else {
	  Rigidbody rb = cc.gameObject.GetComponent<Rigidbody> ();
	  rb.position = cc.HomePoint.position;
	  Debug.Log("Teleported car to " + cc.HomePoint);
	}
      }
    }
  }

}
