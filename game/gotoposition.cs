using UnityEngine;

public class gotoposition : MonoBehaviour {
	GameObject[] enemies;
	// Use this for initialization
	void Start () {
		// Only slot 0 is filled, with one monster1 at the origin.
		enemies=new GameObject[3];
	
		enemies[0]=Instantiate (Resources.Load("monster1"),Vector3.zero,Quaternion.identity)as GameObject;
		}
	/// <summary>
	/// Needs an object named "waypoint0" in the scene; looked up on every call.
	/// </summary>
	public void moveto(GameObject enemy)
		{
		enemy.transform.position=GameObject.Find("waypoint0").transform.position;
		}
	// Update is called once per frame
	void Update () {
	
	}
}
