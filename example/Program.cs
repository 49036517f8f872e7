// Plays the engine's part on the stand-in in stubs/: a scene with every script of src/ in it.
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;

public static class Program {

  public static GameObject Thing (string name, float x, float z, float radius = 1, bool isTrigger = true) {
    var thing = new GameObject (name) { tag = name };
    thing.transform.position = new Vector3 (x, 0, z);
    var collider = thing.AddComponent<Collider> ();
    collider.radius = radius;
    collider.isTrigger = isTrigger;
    return thing;
  }

  public static GameMaster Player () {
    // The player's collider is solid, radius 0.5. A trigger event needs a trigger in the pair, so
    // the player meets trigger things but not solid ones like Behind.
    var player = Thing ("Player", 0, 0, 0.5f, false);
    player.AddComponent<Rigidbody> ();
    player.AddComponent<Camera> ();
    player.AddComponent<FirstPersonController> ();
    var fps = player.AddComponent<FPSController> ();
    fps.MaxSpeed = 5;
    fps.SpeedMod = 0.5f;
    var gm = player.AddComponent<GameMaster> ();
    gm.MyAudio = player.AddComponent<AudioSource> ();
    gm.Speech = player.AddComponent<Text> ();
    gm.ThoughtSound = new AudioClip ();
    gm.PortSound = new AudioClip ();
    return gm;
  }

  public static CarController Car (float x, float z) {
    // The car gets two colliders: this radius-3 trigger and, below, a solid radius-1 one, since a
    // new Collider is not a trigger.
    var car = Thing ("Car", x, z, 3);
    car.AddComponent<Collider> ().radius = 1;
    car.AddComponent<Rigidbody> ();
    car.AddComponent<AudioSource> ();
    var controller = car.AddComponent<CarController> ();
    controller.FastSound = new AudioClip ();
    controller.SlowSound = new AudioClip ();
    return controller;
  }

  public static NavPoint Nav (string name, float x, float z, NavPoint next, bool boost = false) {
    var point = Thing (name, x, z).AddComponent<NavPoint> ();
    // NextPoint is null and EndOfLine true exactly when there is no next point.
    point.NextPoint = next?.transform;
    point.EndOfLine = next == null;
    point.Boost = boost;
    return point;
  }

  public static void Play (float seconds) {
    // Play (1) runs 60 steps of 1/60 s.
    for (int frame = 0; frame < seconds * 60; frame++)
      Engine.Step (1 / 60f);
  }

  public static void Main () {
    var gm = Player ();
    gm.MaxScore = 1;
    var sign = Thing ("Sign", 0, 5).AddComponent<SayThis> ();
    sign.Text = "Keep going.";
    sign.SayOnce = true;
    Thing ("Voices", 0, 12).AddComponent<SayArray> ().Lines = new[] { "Hello?", "Who's there?" };
    Thing ("Mystery", 0, 20).AddComponent<Mystery> ().Target = Thing ("Behind", 0, -10, 0, false).transform;
    Thing ("Billboard", 5, 5, 0, false).AddComponent<Billboard> ();
    Thing ("Respawn", 15, -15, 2).AddComponent<Respawn> ();
    // The inner calls run first, giving the route Home (20, 0) → Bend (20, 30, with Boost) → End
    // (40, 30).
    Nav ("Home", 20, 0, Nav ("Bend", 20, 30, Nav ("End", 40, 30, null), true));
    var car = Car (20, 0);
    // Each input line is one second of play. w beats s and d beats a, a line with none of these
    // keys sets both axes to 0, and end of input ends the loop.
    for (string keys; (keys = Console.ReadLine ()) != null;) {
      Input.axes ["Vertical"] = keys.Contains ('w') ? 1 : keys.Contains ('s') ? -1 : 0;
      Input.axes ["Horizontal"] = keys.Contains ('d') ? 1 : keys.Contains ('a') ? -1 : 0;
      Play (1);
      Console.WriteLine ($"player {gm.transform.position}, score {gm.Score}; car {car.transform.position}");
    }
  }
}
