/*
 * Turns keyboard input into forces and torques on this object's Rigidbody on each physics step.
 */
using UnityEngine;

public class Playercontroller : MonoBehaviour
{
    public float multiplayer = 1f;
    private Rigidbody rb;
    void Start()
    {
        // FixedUpdate uses this cached Rigidbody, so the object needs one before the first physics
        // step.
        rb = GetComponent<Rigidbody>();
    }
    void FixedUpdate()
    {
        // Only one of W, S, D and A acts per step, checked in that order; force scales with the
        // camera's multiplier so the player keeps pace, while torque stays fixed.
        if (Input.GetKey(KeyCode.W))
        {
            rb.AddForce(Vector3.forward * multiplayer * Cameramover.multiplier);
            rb.AddTorque(Vector3.right * multiplayer / 2);
        }
        else if (Input.GetKey(KeyCode.S))
        {
            rb.AddForce(-Vector3.forward * multiplayer * Cameramover.multiplier);
            rb.AddTorque(-Vector3.right * multiplayer / 2);
        }
        else if (Input.GetKey(KeyCode.D))
        {
            rb.AddForce(Vector3.right * multiplayer * Cameramover.multiplier);
            rb.AddTorque(-Vector3.forward * multiplayer / 2);
        }
        else if (Input.GetKey(KeyCode.A))
        {
            rb.AddForce(-Vector3.right * multiplayer * Cameramover.multiplier);
            rb.AddTorque(Vector3.forward * multiplayer / 2);
        }
        // Space is checked separately, so it can push upward together with a direction, and it
        // ignores the multiplier.
        if (Input.GetKey(KeyCode.Space))
        {
            rb.AddForce(Vector3.up * multiplayer);
        }
    }
}
