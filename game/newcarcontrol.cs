/*
 * Configures the car's physics at startup. The Rigidbody's centre of mass is lowered, the camera
 * named "Main Camera" is looked up, and collisions are switched off between certain physics
 * layers. Awake fetches the AndroidClasses component on the same object, and Unity calls Awake
 * before Start. Most of the wheel, steering, limit and road fields are only declared and set in
 * the Inspector. None of them is read here.
 */
using System;
using UnityEngine;

[Serializable]
public class newcarcontrol : MonoBehaviour
{
    public WheelCollider rearWheel1;

    public WheelCollider rearWheel2;

    public WheelCollider frontWheel1;

    public WheelCollider frontWheel2;

    public Transform wheelFL;

    public Transform wheelFR;

    public Transform wheelRL;

    public Transform wheelRR;

    public Transform Handle;

    public Transform lady;

    public GameObject women;

    public Transform wheelFLparent;

    public Transform wheelFRparent;

    public Transform Leftskidmark;

    public Transform Rightskidmark;

    public int steer_max = 20;

    public int motor_max = 20;

    public int brake_max = 100;

    private int steer;

    private int forward;

    private int back;

    private int motor;

    private int brake;

    private bool reverse;

    private int speed;

    private int yes;

    private int once;

    private int LerpAngle;

    public float leftlimit;

    public float rightlimit;

    public float roadcreationcount;

    private float movex;

    private float movey;

    private float iPx;

    private float iPy;

    public float moveThreshold = 0.08f;

    public float speedofturn = 20;

    public float poslimit;

    public float neglimit;

    public float onsecondroad;

    private GameObject cam;

    public int booster;

    public float timing;

    public AndroidClasses androidclasses;

    public virtual void Start()
    {
        // Lowering the centre of mass below the body's origin makes the car harder to tip over.
        rigidbody.centerOfMass = new Vector3(0, -1, -0.1f);
        // Find returns null when no active object has this name, so cam can be null.
        cam = GameObject.Find("Main Camera");
        // These settings are global to the physics engine. They affect every object on layers 9,
        // 11 and 12, not just this car.
        Physics.IgnoreLayerCollision(9, 9, true);
        Physics.IgnoreLayerCollision(9, 12, true);
        Physics.IgnoreLayerCollision(11, 11, true);
    }

    /// <summary>
    /// GetComponent returns null if the object has no AndroidClasses, so code that uses
    /// androidclasses should expect null.
    /// </summary>
    public virtual void Awake() => androidclasses = GetComponent<AndroidClasses>();

    public virtual void Main()
    {
    }
}
