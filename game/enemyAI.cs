/*
 * Drives one pooled enemy. Each physics step updates speed and timers, then enemyatroad steers the
 * enemy along the shared creationofenemies.toreachobject waypoints, or straight at the target
 * inside 50 units. Lethal damage or falling behind the target makes it go limp by freeing a
 * rigidbody three children deep. After a timer it is restored and deactivated so the spawner can
 * reuse it.
 */
using UnityEngine;

public class enemyAI : MonoBehaviour {
	public GameObject target;
	public float speed=20.0f;
	public Vector3 dir;
	public Vector3 vel;
	public static int countofbullets;
	public float timetodie;
	public int i;
	public float value=1;
	public int move;
	public float life=2.0f;
	public float reached;
	public float dist;
	public float starttime;
	public float timer;
	public float newtimer;
	public int health;
	private int once;
	public int kills;
	public bool trig;
	public bool trigofafterattack;
	private GameObject newtarget;
	private bool switchedtarget;
	private float reachedref;
	// Use this for initialization
	void Start () {
		target=GameObject.Find("car");
		newtarget=GameObject.Find("Main Camera");
		countofbullets=0;
		i=0;
		}
	
	/// <summary>
	/// Health drops only while positive. At zero or below, an onlyonce of 0 credits one kill and
	/// the coins to the car's objectcontrol, and trig starts the despawn timer.
	/// </summary>
	public void Countdownforenemy(int damage,GameObject other,int onlyonce,int coinstoincrement)
		{
		if(health>0)
			health=health-damage;
		if(health<=0)
			{
			if(onlyonce==0)
				{
				target.gameObject.GetComponent<objectcontrol>().killcount(1);
				target.gameObject.GetComponent<objectcontrol>().coinscount(coinstoincrement);
				onlyonce=1;
				}
			this.gameObject.animation.enabled=false;
			other.transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).rigidbody.isKinematic=false;
			if(!other.transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).rigidbody.isKinematic)
				trig=true;
			}//if
		}

	void FixedUpdate () {
		// Falling more than 10 units behind the target on z starts the same limp-and-despawn
		// sequence as the zzzshoulddie trigger.
		if(this.transform.position.z<target.transform.position.z-10)
			trigofafterattack=true;
		// When the car's collider turns into a trigger, the target switches to the Main Camera,
		// and it switches only once.
		if(!switchedtarget && target.gameObject.collider.isTrigger)
			{
			target=newtarget;
			switchedtarget=true;
			}
		
		if(trig)
			{
			// Timers grow 0.01 per FixedUpdate call, not per second, so 2.5 takes 251 calls.
			timer=timer+0.01f;
			if(timer>2.5f)
				{
				transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).rigidbody.isKinematic=true;
				this.gameObject.animation.enabled=true;
				this.gameObject.SetActive(false);
				timer=0;
				trig=false;
				}
			}
		
		if(trigofafterattack)
			{
			newtimer=newtimer+0.01f;
			if(newtimer>0.1f)
				{
				animation.enabled=false;
				transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).rigidbody.isKinematic=false;
				}
			if(newtimer>2.0f)
				{
				transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).rigidbody.isKinematic=true;
				this.gameObject.animation.enabled=true;
				// Only this path resets health, to 4 or 6 by tag, before the enemy returns to the
				// pool.
				if(this.gameObject.tag=="monster1")
					health=4;
				if(this.gameObject.tag=="monster2")
					health=6;
				this.gameObject.SetActive(false);
				newtimer=0;
				trigofafterattack=false;
				}
			}
		// A disabled animation or the shout clip stops the enemy and resets its waypoint index to
		// 0.
		if(!animation.enabled||animation.IsPlaying("shout"))
			{
			timetodie=Time.time+life;
			speed=0;
			i=0;
			}
		else if(animation.enabled && dist>2.0f)
			{
			speed=(dist<35 && dist>3) ? 15.0f : 20.0f;
			}
		enemyatroad(creationofenemies.toreachobject);
		if(!animation.IsPlaying("jump"))
			{
			animation["run"].speed=0.6f;
			}
	}
	public void die() {
	}

	public void enemyatroad(GameObject waypointparent) {
		// The gaps to the target and to the current waypoint; flooring makes 0 mean under one unit.
		dist = Mathf.Floor(Vector3.Distance(transform.position, target.transform.position));
		reached = Mathf.Floor(Vector3.Distance(transform.position, waypointparent.gameObject.transform.GetChild(i).transform.position));
		reachedref=reached;
		if(animation.enabled)
			{
			if(reached!=0)
				{
				// The index advances once the enemy's z drops below the waypoint's, but never past
				// the last child.
				if(transform.position.z<waypointparent.gameObject.transform.GetChild(i).transform.position.z && i<waypointparent.gameObject.transform.childCount-1)
					{
					i=i+1;}
				// Beyond 50 units, dir changes only when the waypoint lies at a lower z.
				// Otherwise, and at exactly 50, the previous dir is kept.
				if(dist>50)
					{
					
					if(transform.position.z>waypointparent.gameObject.transform.GetChild(i).transform.position.z)
						{
						dir=waypointparent.gameObject.transform.GetChild(i).transform.position-transform.position;
						}
					}
				
				if(dist<50)
					{
					dir=target.transform.position-transform.position; 
					}
				dir.y=0;
				vel=dir.normalized*speed;
				transform.rotation = Quaternion.LookRotation(transform.position - target.transform.position);
				transform.Translate(vel*Time.deltaTime,Space.World);
				}
			if(reached==0)
				{
				if(i<waypointparent.gameObject.transform.childCount-1)
					{i=i+1;
				}}
			if(dist<1)
				{
				speed=0.0f;
				i=0;
				}
			// Speed is 15 between 3 and 35 units; FixedUpdate sets the same before the next move,
			// and 20 further out.
			if(dist<35 && dist>3)
				{
				speed=15.0f;
				}
			
			}
	}
	
	void OnTriggerEnter(Collider Other)
		{
		if(Other.gameObject.name=="zzzshoulddie")
			{
			trigofafterattack=true;
			}
		// This acts only within 80 units of the current waypoint. The board is pushed along the
		// enemy's forward, and its first 12 pieces are freed and pulled toward its centre by the
		// negative force.
		if((Other.gameObject.tag=="woodenobs")&& reachedref<80)
			{
			Other.gameObject.rigidbody.AddForce(transform.forward*10000);
			for(int i=0;i<12;i++)
				{
				Other.transform.GetChild(0).transform.GetChild(i).gameObject.rigidbody.isKinematic=false;
				Other.transform.GetChild(0).transform.GetChild(i).gameObject.rigidbody.AddExplosionForce(-1000,Other.transform.position,20f);
				}
			}
		
		}
}
