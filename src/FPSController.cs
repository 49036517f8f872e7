/*
 * Each frame, adds axis input scaled by SpeedMod to the Rigidbody's velocity, then caps horizontal
 * speed at MaxSpeed without touching vertical velocity.
 */
using UnityEngine;

public class FPSController : MonoBehaviour {

    Rigidbody rb;
    public float MaxSpeed;

    [Range(0f, 1f)]
    public float SpeedMod;
    Vector3 inputSpeed;


    void Start () {
        rb = this.GetComponent<Rigidbody>();
	}
	
	void Update () {
        GetInput();
        // Input adds to the current velocity per 60th of a second; y is left to physics.
        Vector3 finalVelocity = rb.velocity + inputSpeed * Time.deltaTime * 60f;

        float horizontalSpeed = new Vector3(finalVelocity.x, 0, finalVelocity.z).magnitude;
        if (horizontalSpeed > MaxSpeed)
        {
            // Same ratio on x and z keeps direction: (6,0,8) with MaxSpeed 5 has speed 10, so both
            // scale by 0.5 to (3,0,4).
            finalVelocity.x *= MaxSpeed / horizontalSpeed;
            finalVelocity.z *= MaxSpeed / horizontalSpeed;
        }

        rb.velocity = finalVelocity;
	}
    void GetInput()
    {
        float hInput = Input.GetAxis("Horizontal");
        float vInput = Input.GetAxis("Vertical");
        inputSpeed = new Vector3(hInput * SpeedMod, 0, vInput * SpeedMod);
    }
}
