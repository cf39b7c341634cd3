using UnityEngine;

public class Toast : MonoBehaviour {


	// Use this for initialization
	void Start () {
		
	}
	// Update is called once per frame
	void Update () {
	}
	/// <summary>
	/// UI click hook that passes a fixed string to AndroidClasses.showToast.
	/// </summary>
	public void clicked(){
		AndroidClasses.showToast ("samba");
	}
}
