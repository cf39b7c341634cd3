/*
 * Drives the rear wheels with a fixed torque chosen on each physics step. Holding A flips the
 * torque to reverse, and steering or high speed lowers it. Accelerometer tilt past a threshold
 * sets signed turn values. A reverse flag is chosen from the forward and back inputs only while
 * the car is at rest. The motor and brake values are then derived from that flag. The current
 * speed is printed every step.
 */
using System;
using UnityEngine;

[Serializable]
public class perfectmove : MonoBehaviour
{
    public WheelCollider rearWheel1;

    public WheelCollider rearWheel2;

    public WheelCollider frontWheel1;

    public WheelCollider frontWheel2;

    public Transform wheelFL;

    public Transform wheelFR;

    public Transform wheelFLchild;

    public Transform wheelFRchild;

    public Transform wheelRL;

    public Transform wheelRR;

    public int steer_max = 5;

    public int motor_max = 10;

    public int brake_max = 100;

    private int steer;

    private int forward;

    private int back;

    private int motor;

    private int brake;

    private bool reverse;

    private int speed;

    public Vector3 zeroAc;

    public Vector3 curAc;

    public float sensH = 5;

    public float sensV = 5;

    public float smooth = 1;

    public float GetAxisH;

    public float GetAxisV;

    public float speedofturn = 10;

    public float moveThreshold = 0.2f;

    private float movex;

    private float movey;

    private float iPx;

    private float iPy;

    public float AntiRoll = 5000f;

    public WheelHit hit;

    public float travelL = 1f;

    public float travelR = 1f;

    public float sign;

    /// <summary>
    /// Moves the centre of mass down and forward to steady the body.
    /// </summary>
    public virtual void Start() => rigidbody.centerOfMass = new Vector3(0, -2, 1);

    public virtual void FixedUpdate()
    {
        if (Input.GetKey(KeyCode.A))
        sign = -1;
        else
        sign = 1;
        // This is squared speed truncated to an int. A speed of 30 gives 900.
        speed = (int)rigidbody.velocity.sqrMagnitude;
        // The int cast truncates toward zero, so an axis value of 0.9 becomes 0. Only a full ±1
        // counts as steering.
        steer = (int)Mathf.Clamp(Input.GetAxis("Horizontal"), -1, 1);
        print(speed);
        movex = 0;
        movey = 0;
        iPx = Input.acceleration.x;
        iPy = Input.acceleration.y;
        // Only the x tilt is tested. Once x passes the threshold, both values take ±speedofturn
        // from the signs of their own axes.
        if (Mathf.Abs(iPx) > moveThreshold)
        {
            movex = Mathf.Sign(iPx) * speedofturn;
            movey = Mathf.Sign(iPy) * speedofturn;
        }

        // Direction can change only at rest. Forward is checked second, so it wins when both
        // inputs are set.
        if (speed == 0)
        {
            if (back > 0)
            reverse = true;
            if (forward > 0)
            reverse = false;
        }

        if (reverse)
        {
            motor = -1 * back;
            brake = forward;
        }
        else
        {
            motor = forward;
            brake = back;
        }

        // 650 is compared with squared speed, which is about 25.5 units per second. At speed 30
        // (900), torque becomes 13, or -13 while A is held.
        if (steer != 0 || speed > 650)
        {
            motor_max = (int)(13 * sign);
            // Clearing speed has no lasting effect, because it is recomputed on the next step.
            speed = 0;
        }
        else
        motor_max = (int)(22 * sign);
        // This overwrites motor_max, so any value set in the Inspector is replaced on the first
        // step.
        rearWheel1.motorTorque = motor_max;
        rearWheel2.motorTorque = motor_max;
    }

    public virtual void Main()
    {
    }
}
