/*
 * Shows only gun1 at start and counts G presses in increment, which stops at 6 because a press at
 * 5 still passes the check.
 */
using UnityEngine;

public class gunselection : MonoBehaviour {
	public GameObject gun1;
	public GameObject gun2;
	public GameObject gun3;
	public GameObject gun4;
	public GameObject gun5;
	public int increment=1;
	// Use this for initialization
	void Start () {
		gun2.gameObject.SetActive(false);
		gun3.gameObject.SetActive(false);
		gun4.gameObject.SetActive(false);
		gun5.gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.G)&& increment<=5)
			{
			increment=increment+1;
			}
	}
}
