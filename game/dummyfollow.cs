using UnityEngine;

public class dummyfollow : MonoBehaviour {
	private GameObject target;
	public Vector3 dir;
	public Vector3 vel;
	private float speed=10.0f;
	// Use this for initialization
	void Start () {
	
		target=GameObject.Find("car");
	}
	
	// Update is called once per frame
	void Update () {
		dir=target.transform.position-transform.position;
		// Zeroing y keeps movement horizontal, at a constant 10 units per second toward the car.
		dir.y =0f;
		vel=dir.normalized*speed;
		// The look direction runs from the car to this object, so it faces away from the car.
		transform.rotation=Quaternion.LookRotation(transform.position-target.transform.position);
		transform.Translate(vel*Time.deltaTime,Space.World);
	}
}
