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
        // Input adds to the current velocity every frame; y is left to physics.
        Vector3 finalVelocity = rb.velocity + inputSpeed;

        // Each axis is capped separately, so diagonal speed can reach about 1.41 × MaxSpeed.
        if (finalVelocity.x > MaxSpeed)
            finalVelocity.x = MaxSpeed;
        if (finalVelocity.x < -MaxSpeed)
            finalVelocity.x = -MaxSpeed;
        if (finalVelocity.z > MaxSpeed)
            finalVelocity.z = MaxSpeed;
        if (finalVelocity.z < -MaxSpeed)
            finalVelocity.z = -MaxSpeed;

        rb.velocity = finalVelocity;
	}
    void GetInput()
    {
        float hInput = Input.GetAxis("Horizontal");
        float vInput = Input.GetAxis("Vertical");
        inputSpeed = new Vector3(hInput * SpeedMod, 0, vInput * SpeedMod);
    }
}
