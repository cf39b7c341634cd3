using UnityEngine;

/// <summary>
/// Sits on the secondary camera. Turns it around its vertical axis while it is active, for the
/// slow-motion view; resetall puts back the rotation it had when the scene started.
/// </summary>
public class camrotation : MonoBehaviour {
	// Degrees per second of scaled time.
	public float speed=30.0f;
	private Quaternion startrotation;

	// Awake, since SlowDown switches this camera off in its Start, before this Start would run.
	void Awake () {
		startrotation=transform.rotation;
	}

	void Update () {
		transform.eulerAngles=transform.eulerAngles+new Vector3(0,speed*Time.deltaTime,0);
	}

	public void resetall(){
		transform.rotation=startrotation;
	}
}
