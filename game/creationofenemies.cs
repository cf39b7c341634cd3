/*
 * Pools enemy monsters and, when this object enters checkpoint triggers, spawns enemies, stones,
 * wooden boards and power-ups. Start fills the inactive pool and loads textures and obstacle
 * prefabs, and it must run before any trigger. OnTriggerEnter counts checkpoints, asks the sibling
 * objectcontrol for power-ups and calls noofenemies. noofenemies activates random pooled enemies
 * ahead of the reference point and sets the static toreachobject that enemyAI follows. Update
 * refreshes closestenemy every frame.
 */
using UnityEngine;
										  
public class creationofenemies : MonoBehaviour {

	public static GameObject[] enemies;
	public static GameObject[] stone;
	GameObject refenemyobject;
	GameObject dummywaypoint;
	public static int roadnumber;
	public static GameObject toreachobject;
	public static GameObject car;
	public Texture2D[] tex;
	public int presentvalue;
	public Texture ammotexture;
	public Texture lifetexture;
	public float distantvalue;
	public GameObject[] activeenemies;
	public static GameObject closestenemy;
	public int thirdworldentered;
	public int noofcheckposts;
	public int thirdworldenteredwood;

	// Use this for initialization
	void Start () {
		thirdworldentered=0;
		refenemyobject=GameObject.Find("refpointforenemycreation");
		car=GameObject.Find("car");
		dummywaypoint=GameObject.Find("dummywaypointparent");
		tex=new Texture2D[2];
		enemies=new GameObject[36];
		stone=new GameObject[2];
		activeenemies=new GameObject[36];
		// Indices 0–13 get monster1, 14–24 monster3 and 25–33 monster2. i=34 matches no branch, so
		// entries 34 and 35 stay null, and later loops and random picks stay below 34.
		for(int i=0;i<35;i++)
			{
			if(i<14)
				{
				enemies[i]=Instantiate(Resources.Load("monster1"),new Vector3(190,90,-90),Quaternion.identity)as GameObject;	
				enemies[i].gameObject.name="monster"+i;
				enemies[i].gameObject.SetActive(false);
				}
			if(i>=14 && i<25)
				{
				enemies[i]=Instantiate(Resources.Load("monster3"),new Vector3(190,90,-90),Quaternion.identity)as GameObject;	
				enemies[i].gameObject.name="monster"+i;
				enemies[i].gameObject.SetActive(false);
				}
			if(i>=25 && i<34)
				{
				enemies[i]=Instantiate(Resources.Load("monster2"),new Vector3(190,90,-90),Quaternion.identity)as GameObject;	
				enemies[i].gameObject.name="monster"+i;
				enemies[i].gameObject.SetActive(false);
				}
			}
		tex[0]=Resources.Load("whitemonster") as Texture2D;
		tex[1]=Resources.Load("blackmonster") as Texture2D;
		stone[0]=Resources.Load("Smallstone") as GameObject;
		stone[1]=Resources.Load("woodenobs") as GameObject;
	}
	
	void OnCollisionEnter(Collision collision)
		{
		if(collision.gameObject.name=="Smallstone(Clone)")
			{
			collision.rigidbody.Sleep();
			}
		}
	
	/// <summary>
	/// Any finite distance is below Infinity, so this returns on the first active, animating enemy.
	/// closestenemy becomes the lowest-index live enemy, and it keeps its old value when none is
	/// live.
	/// </summary>
	public void closeenemy()
		{
		for(int i=0;i<34;i++)
			{
			if(enemies[i].activeInHierarchy && enemies[i].animation.enabled)
				{
				float distance=Mathf.Infinity;
				activeenemies[i]=enemies[i];
				if(Vector3.Distance(car.transform.position,activeenemies[i].transform.position)<distance)
					{
					closestenemy=activeenemies[i].gameObject;
					return;
					}
				}
			}//for
		}
	
	void OnTriggerEnter(Collider other)
		{
		// noofenemies drops stones only when thirdworldentered is 3 (after leaving) and drops
		// wooden boards only while thirdworldenteredwood is 0.
		if(other.gameObject.name=="zzthirdworldentered")
			{
			thirdworldentered=1;
			thirdworldenteredwood=1;
			}
		if(other.gameObject.name=="zzthirdworldleft")
			{
			thirdworldentered=3;
			thirdworldenteredwood=0;
			}
		
		if(other.gameObject.tag=="creationtag")
			{
			noofcheckposts++;
			// The count is raised first, so the first checkpoint counts as 1. Each power-up spawns
			// at the checkpoint's first child only while its stock is below its threshold: 10
			// bullets, 40 health or 2 rockets.
			if(this.GetComponent<objectcontrol>().bulletcount<10)
				{
				this.GetComponent<objectcontrol>().createbullet(0,Resources.Load("bulletpowerup")as GameObject,100,other.transform.GetChild(0).gameObject);
				}
			if(this.GetComponent<objectcontrol>().playershealth<40)
				{
				this.GetComponent<objectcontrol>().createbullet(0,Resources.Load("healthpowerup")as GameObject,100,other.transform.GetChild(0).gameObject);
				}
			if(this.GetComponent<objectcontrol>().rocketbulletscount<2)
				{
				this.GetComponent<objectcontrol>().createbullet(0,Resources.Load("rocketpowerup")as GameObject,150,other.transform.GetChild(0).gameObject);
				}
			
			if(noofcheckposts<8)
				{
				// These two road pieces get one stone 40 units behind the reference z (the loop
				// runs once, with i=0) and enemies with no wooden board. Other checkpoints get a
				// board.
				if(other.gameObject.name=="SecondTileroadrefcubeB3" || other.gameObject.name=="TileroadrefcubeC")
					{
					for(int i=0;i<1;i++)
						{
						Instantiate(stone[0],new Vector3(refenemyobject.transform.position.x-Random.Range(-4,4),other.transform.GetChild(0).transform.position.y+2,refenemyobject.transform.position.z+(-40+i*25)),Quaternion.identity);
						}
					noofenemies(3,other.gameObject,200,0);
					}
				else
					{
					noofenemies(4,other.gameObject,200,1);
					}
				}
			if(noofcheckposts>=8)
				{
				if(other.gameObject.name=="SecondTileroadrefcubeB3" || other.gameObject.name=="TileroadrefcubeC")
					{
					noofenemies(4,other.gameObject,150,0);
					}
				else
					{
					// The count uses integer division: 12 checkpoints give 3 + 12/5 = 5 enemies,
					// 100 units apart.
					noofenemies(3+Mathf.FloorToInt(noofcheckposts/5),other.gameObject,100,1);
					}
				}
			}
		}

	/// <summary>
	/// Each of the n passes draws one slot and activates it only if it is inactive, so at most n
	/// enemies appear. n=3 and distance=200 place them at reference z +0, +200 and +400, with x
	/// shifted by -4..3.
	/// </summary>
	public void noofenemies(int n,GameObject other,int distance,int woodenboard)
		{
		int slot=0;
		// enemyAI steers by the children of toreachobject. Without a second child that holds
		// waypoints, the dummy parent is moved onto the checkpoint and used.
		if(other.gameObject.transform.childCount>1 && other.gameObject.transform.GetChild(1).transform.childCount>0)
			{
			toreachobject=other.gameObject.transform.GetChild(1).gameObject;
			}
		else
			{
			dummywaypoint.transform.position=other.transform.position;
			toreachobject=dummywaypoint.gameObject;
			}
		for(int i=0;i<n;i++)
			{
			if(thirdworldentered==3)
				{
				Instantiate(stone[0],new Vector3(refenemyobject.transform.position.x-Random.Range(-4,4),other.transform.GetChild(0).transform.position.y+2,refenemyobject.transform.position.z+(-40+i*20)),Quaternion.identity);
				}
			// i<1 limits the board and the bullet box, placed 85–149 units ahead, to the first
			// pass.
			if(thirdworldenteredwood==0 &&woodenboard==1&&i<1)
				{
				Instantiate(stone[1],new Vector3(refenemyobject.transform.position.x+1,other.transform.GetChild(0).transform.position.y+2,refenemyobject.transform.position.z+190),Quaternion.identity);
				Instantiate(Resources.Load("singlebulletbox"),new Vector3(refenemyobject.transform.position.x+1,other.transform.GetChild(0).transform.position.y+2,refenemyobject.transform.position.z+(Random.Range(85,150))),Quaternion.identity);
				}
			
			if(noofcheckposts<13)
				{
				// Before 13 checkpoints only slots 0–24 (monster1 and monster3) are drawn. From 13
				// on, monster2 is added. Only monster1 slots (below 14) get a random white or
				// black texture.
				slot=Random.Range(0,25);
				if(!enemies[slot].activeInHierarchy)
					{
					enemies[slot].SetActive(true);
					enemies[slot].transform.position=new Vector3(refenemyobject.transform.position.x-Random.Range(-4,4),other.transform.GetChild(0).transform.position.y,refenemyobject.transform.position.z+i*distance);
					if(slot<14)
						enemies[slot].transform.GetChild(1).renderer.material.mainTexture=tex[Random.Range(0,2)];
					}
				}
			if(noofcheckposts>=13)
				{
				slot=Random.Range(0,34);
				if(!enemies[slot].activeInHierarchy)
					{
					enemies[slot].SetActive(true);
					enemies[slot].transform.position=new Vector3(refenemyobject.transform.position.x-Random.Range(-4,4),other.transform.GetChild(0).transform.position.y,refenemyobject.transform.position.z+i*distance);
					if(slot<14)
						enemies[slot].transform.GetChild(1).renderer.material.mainTexture=tex[Random.Range(0,2)];
					}
				}
			}//for
		}
	
	// Update is called once per frame
	void Update () {
		closeenemy();
	}
}
