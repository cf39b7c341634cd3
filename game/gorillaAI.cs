/*
 * Moves a chaser toward a chase point and ends the game when it reaches that point with the car
 * nearly stopped. Distance sets its speed and its jump, and Active moves timetodie ahead of
 * Time.time so the next Countdown loads the final scene.
 */
using UnityEngine;

public class gorillaAI : MonoBehaviour {
	
	public float speed=18;
	public float reducespeed=18.0f;
	public float speedofdog=410.0f;
	GameObject backchaseref;
	GameObject target;
	public float reached;
	public Vector3 dir;
	public Vector3 vel;
	public float timetodie;
	public float life=20.0f;
	public float speedofcar;
	public float incre;
	public int once=0;
	// Use this for initialization
	void Start () {
		backchaseref=GameObject.Find("backchaseref");
		target=GameObject.Find("car");
	}
	
	void Countdown() {
			if(timetodie>Time.time)
				{
				Application.LoadLevel("final");
				}
	}
	
	public void Active()
		{
		timetodie=Time.time+life;
		}
	
	void Update () {
		Countdown();
		if(!transform.GetChild(0).animation.IsPlaying("jump"))
			{transform.GetChild(0).animation.Play("run");
			}
		
				reached=Mathf.Floor(Vector3.Distance(transform.position,backchaseref.transform.position));
				// speedofcar still holds last frame's value here. A sqrMagnitude under 10 means
				// under about 3.16 units per second.
				if(speedofcar<10.0f && reached<10f)
					speedofdog=100.0f;
				else
					speedofdog=540.0f;
				if(reached<8f)
					{
					if(incre<0.3f)
						incre=incre+0.08f;
					transform.GetChild(0).animation.Play("jump");
					transform.GetChild(0).animation["jump"].speed=0.1f;
					transform.position=new Vector3(transform.position.x,transform.position.y,transform.position.z);
					}
				speed=target.gameObject.rigidbody.velocity.sqrMagnitude;
				speedofcar=target.gameObject.rigidbody.velocity.sqrMagnitude;
				// With speedofdog at 540, the divisors give 54 units per second beyond 80, 36
				// beyond 30 and 27 under 9. Between 9 and 30 the last divisor is kept.
				if(reached>80)
					reducespeed=10.0f;
				else if(reached>30)
					reducespeed=15;
				else if(reached<9)
					reducespeed=20;
				if(reached!=0)
					{
					dir=backchaseref.transform.position-transform.position;  
					dir.y=0;
					vel=dir.normalized*speedofdog/reducespeed;
					transform.rotation = Quaternion.LookRotation(target.transform.position - transform.position);
					transform.Translate(vel*Time.deltaTime,Space.World);
					}
				// Triggers the end only within a unit of the chase point and with the car nearly stopped.
				if(reached==0 && speedofcar<10.0f)
					{
					Active();
					}
	}// update
}//class
