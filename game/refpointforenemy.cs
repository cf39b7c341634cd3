using UnityEngine;

public class refpointforenemy : MonoBehaviour {

    private GameObject car;
  
	// Use this for initialization
	void Start () {
		car=GameObject.Find("car");
	}
	
	// Update is called once per frame
	void Update () {
		// Keeps this point 200 units ahead of the car on z, leaving x and y as they are.
		transform.position=new Vector3(transform.position.x,transform.position.y,car.transform.position.z+200.0f);
	}
}
