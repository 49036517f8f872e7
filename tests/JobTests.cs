using UnityEngine;
using Xunit;
using static Program;

public class JobTests {

  public JobTests () => Engine.Reset ();

  [Fact]
  public void BillboardFacesTheCamera () {
    Player ();
    var board = Thing ("Billboard", 3, 4, 0, false);
    board.AddComponent<Billboard> ();
    Play (0.1f);
    // The board is at (3, 4) and the camera at the origin, 5 away, so facing the camera gives
    // forward (-0.6, 0, -0.8).
    Assert.Equal (-0.8, board.transform.forward.z, 3);
  }

  [Fact]
  public void CarSpeedsUpStopsForPlayerOrCarAndDrivesOn () {
    var car = Car (0, 0);
    var rb = car.GetComponent<Rigidbody> ();
    var aud = car.GetComponent<AudioSource> ();
    car.SteeringFrequency = 100;
    car.Boost = true;
    Play (4);
    Assert.True (rb.velocity.z > 6 && rb.velocity.z < 6.04f && aud.clip == car.FastSound);
    foreach (var tag in new[] { "Player", "Car" }) {
      // A solid blocker 2 ahead lies inside the car's radius-3 trigger; moving it to the origin,
      // far behind, must let the car drive on.
      var other = Thing (tag, 0, rb.position.z + 2, 1, false);
      Play (0.1f);
      Assert.True (rb.isKinematic && rb.velocity.z == 0 && aud.clip == car.SlowSound);
      other.transform.position = Vector3.zero;
      Play (0.1f);
      Assert.True (rb.velocity.z > 0);
    }
  }

  [Fact]
  public void CarFollowsTheRouteAndGoesHomeAtTheEnd () {
    Nav ("Home", 0, 0, Nav ("Bend", 20, 0, Nav ("End", 18, 20, null), true));
    var car = Car (0, 0);
    Play (8);
    // Turned to face the origin, the car must face +z again within 1 s with Boost on, then be
    // under x 10 with Boost off.
    car.transform.LookAt (Vector3.zero, Vector3.up);
    Play (1);
    Assert.True (car.transform.forward.z > 0.9f && car.Boost);
    Play (4);
    Assert.True (car.transform.position.x < 10 && !car.Boost);
  }

  [Fact]
  public void PlayerMovesWithTheAxesUpToMaxSpeed () {
    var rb = Player ().GetComponent<Rigidbody> ();
    rb.velocity = Vector3.up;
    Input.axes ["Vertical"] = 1;
    Input.axes ["Horizontal"] = 0.5f;
    Play (1);
    // 5 / √1.25 ≈ 4.472: the input (0.5, 1) is stretched to the MaxSpeed 5 set in Player, and y
    // keeps the 1 set above.
    Assert.Equal (4.472, rb.velocity.z, 3);
    Assert.Equal (1, rb.velocity.y);
  }

  [Fact]
  public void GameMasterSaysHoldsFadesAndCutsOff () {
    var gm = Player ();
    Play (5.6f);
    Assert.True (gm.Speech.text == "I think I forgot something..." && gm.Speech.color.a <= 0);
    Assert.Equal (gm.ThoughtSound, gm.MyAudio.clip);
    gm.Say ("one", 1);
    Play (0.5f);
    // "two" is said 0.5 s into a 1 s "one"; a second later, "two" must still be at full alpha.
    gm.Say ("two", 5);
    Play (1);
    Assert.True (gm.Speech.text == "two" && gm.Speech.color.a == 1);
  }

  [Fact]
  public void MysteriesScoreTeleportAndAreGone () {
    var gm = Player ();
    gm.MaxScore = 2;
    foreach (var said in new[] { "1 / 2", "That's the last" }) {
      var mystery = Thing ("Mystery", 0, 0);
      mystery.AddComponent<Mystery> ().Target = Thing ("Target", 0, 9, 0, false).transform;
      gm.transform.position = Vector3.zero;
      Play (0.1f);
      Assert.True (gm.Speech.text == said && gm.transform.position.z == 9 && !mystery);
    }
  }

  [Fact]
  public void RespawnTeleportsThePlayer () {
    var gm = Player ();
    Thing ("Respawn", 0, 0).AddComponent<Respawn> ();
    Play (0.1f);
    Assert.True (gm.transform.position.Equals (new Vector3 (-30, 500, 80)) && gm.MyAudio.clip == gm.PortSound);
  }

  [Fact]
  public void SayArraySaysLineAfterLineRepeatsOrLoopsAndPauses () {
    var gm = Player ();
    var lines = Thing ("Lines", 0, 9).AddComponent<SayArray> ();
    lines.Lines = new[] { "a", "b" };
    Play (1.1f);
    string said = "";
    foreach (var wait in new[] { 0.2f, 1, 1, 1, 1 }) {
      // Expected: a, then a again after only 0.2 s off, then b, then b again at the end with Loop
      // off, then a with Loop on.
      lines.Loop = said.Length == 4;
      gm.transform.position = lines.transform.position;
      Play (0.1f);
      gm.transform.position = Vector3.zero;
      Play (wait);
      said += gm.Speech.text;
    }
    Assert.Equal ("aabba", said);
  }

  [Fact]
  public void SayThisSaysItsTextOnceOnlyWithSayOnce () {
    var gm = Player ();
    var once = Thing ("Sign", 0, 0);
    var again = Thing ("Sign", 0, 0);
    once.AddComponent<SayThis> ().SayOnce = true;
    again.AddComponent<SayThis> ().Text = "hi";
    // Both signs touch the player in one step; the later sign's message comes second, so its "hi"
    // is the text left shown.
    Play (0.1f);
    Assert.True (gm.Speech.text == "hi" && !once && again);
  }
}
