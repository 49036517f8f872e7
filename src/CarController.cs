/*
 * Drives a rigidbody car forward along a chain of waypoints and halts it while a player or another
 * car is inside its trigger. Each frame it ramps up speed unless stopped, and every
 * SteeringFrequency seconds it re-aims at the current waypoint. NavPoint triggers call Turn to set
 * that waypoint, and they also set Boost and HomePoint.
 */
using UnityEngine;

public class CarController : MonoBehaviour {

  // move forward

  public float Speed = 3f;
  public float SteeringFrequency = 0.75f;

  private float _speed = 0f, _sf;
  public AudioClip FastSound, SlowSound;

  private Transform curNav;
  public Transform HomePoint { get; set; }
  private Rigidbody rb;
  private AudioSource aud;
  private bool stopped = false;
  public bool Boost { get; set; }

  private void Start () {
    rb = GetComponent<Rigidbody> ();
    aud = GetComponent<AudioSource> ();
    _sf = SteeringFrequency;
    Accelerate ();
    HomePoint = null;
  }

  private void Update () {
    if (!stopped) {
      Accelerate ();
    }
    // _sf counts down each frame. At zero, Turn re-aims at curNav and resets the countdown, so
    // heading is refreshed periodically and not only at waypoints.
    if (_sf <= 0f) {
      Turn (curNav);
    }
    else {
      _sf -= Time.deltaTime;
    }
  }

  private void OnTriggerEnter (Collider coll) {
    if (!coll.isTrigger) {
      if (coll.tag == "Player" || coll.tag == "Car") {
	Stop ();
      }
    }
  }

  private void OnTriggerExit (Collider coll) {
    if (!coll.isTrigger) {
      if (coll.tag == "Player" || coll.tag == "Car") {
	stopped = false;
      }
    }
  }

  public void Accelerate () {
    if (aud.clip != FastSound) {
      aud.clip = FastSound;
    }
    if (!aud.isPlaying) {
      aud.Play ();
    }
    if (rb.isKinematic) {
      rb.isKinematic = false;
    }
    // Speed rises by one unit per second until it reaches Speed or slightly passes it. With Speed
    // 3f, that takes about three seconds.
    if (_speed < Speed) {
      _speed += Time.deltaTime;
    }
    Vector3 velocity = transform.forward * _speed;
    if (Boost) {
      velocity *= 2;
    }
    rb.velocity = velocity;
  }

  public void Stop () {
    if (aud.clip != SlowSound) {
      aud.clip = SlowSound;
    }
    if (!aud.isPlaying) {
      aud.Play ();
    }
    _speed = 0f;
    stopped = true;
    rb.velocity = Vector3.zero;
    // Kinematic keeps physics from pushing the car while it is blocked. Accelerate clears the flag
    // when the car resumes.
    rb.isKinematic = true;
  }

  public void Turn (Transform target) {
    _sf = SteeringFrequency;
    curNav = target;
    rb.velocity = Vector3.zero;
    transform.LookAt (target);
  }

}
