/*
 * Keeps an endless road under the player by recycling road pieces instantiated once in Start, and
 * handles what the player's trigger collider touches. Each trigger with a named reference cube
 * moves pieces ahead, placing each at an end-marker child of the piece before it.
 * roadcreationcount, raised by "creationtag" triggers, decides when a loop hands over:
 * second-world pieces loop until limit, a joint piece then leads to the first world until limit +
 * 9, then to the third until limit + 18, then back to a random world. Pickups, wooden obstacles
 * and monsters act through objectcontrol, with SlowDown for shakes.
 */
using UnityEngine;

public class pathcreation : MonoBehaviour
{	
    /// <summary>
    /// Set to 1 once the player passes the object named zzthirdworldentered; nothing in this class
    /// sets it back.
    /// </summary>
    public int paththirdworldentered;

	
	private GameObject firstroaddup;
	private GameObject firstroad;
	private GameObject endroad;
	private GameObject tileroadA;
	private GameObject tileroadB;
	private int randomnum;
	
	public static int roadnum;	

	/// <summary>
	/// Static and shared; Start replaces it on each scene load, and only slots 0 to 13 are filled,
	/// so 14 to 18 stay null.
	/// </summary>
	public static GameObject[] road = null;
	/// <summary>
	/// Number of "creationtag" triggers in this run; being static, it is reset to 0 in Start for
	/// each new game.
	/// </summary>
	public static int roadcreationcount;
	
	public GameObject womens;
	public GameObject womensroot;
	
	public GameObject femaledamagesound;
	public float healthofplayer;
	/// <summary>
	/// Becomes 1 when a monster hit ends the game, so that end sequence runs a single time.
	/// </summary>
	public int once;
	public int limit;
	/// <summary>
	/// Every placed piece takes this x, so the road stays on one line while y and z follow the
	/// chain.
	/// </summary>
	private float xvalue;
	
	/// <summary>
	/// Set to 1 by a Nitrus pickup; while nonzero, monster hits still push the enemy but skip
	/// damageplayer.
	/// </summary>
	private int booster;
	
	
	
	private float timing;
	
	
	
	// Use this for initialization
	
	
	void Start () {

       
		
		AndroidClasses.setScene("gameScene");
		once=0;
		// With limit 3 the hand-overs happen when the count reaches 3, 12 and 21.
		limit=3;
		xvalue=1.096747f;
		
		healthofplayer=100.0f;
		roadcreationcount=0;
		
		//instantiating the road objects.
		road=new GameObject[19];
		// Each piece is created once and parked at a fixed spot; OnTriggerEnter only moves these
		// instances rather than creating new ones.
		road[0]=Instantiate (Resources.Load ("TileRoadA"), new Vector3 (90.0f, 90.0f, -90.0f), Quaternion.identity)as GameObject;
		road[1]=Instantiate (Resources.Load ("TileRoadB"), new Vector3 (90.0f, 90.0f, -90.0f), Quaternion.identity)as GameObject;
		road[2]=Instantiate (Resources.Load ("TileRoadC"), new Vector3 (90.0f, 90.0f, -90.0f), Quaternion.identity)as GameObject;
		road[3]=Instantiate (Resources.Load ("Bigrock"), new Vector3 (90.0f, 90.0f, -90.0f), Quaternion.identity)as GameObject;
		road[4]=Instantiate (Resources.Load ("BigrockB"), new Vector3 (90.0f, 90.0f, -90.0f), Quaternion.identity)as GameObject;
		road[5]=Instantiate (Resources.Load ("Smallstone"), new Vector3 (90.0f, 90.0f, -90.0f), Quaternion.identity)as GameObject;
		road[6]=Instantiate (Resources.Load ("secondTileRoadA"), new Vector3 (90.0f, 90.0f, -90.0f), Quaternion.identity)as GameObject;
		road[7]=Instantiate (Resources.Load ("secondTileRoadB1"), new Vector3 (90.0f, 90.0f, -90.0f), Quaternion.identity)as GameObject;
		road[8]=Instantiate (Resources.Load ("secondTileRoadB2"), new Vector3 (90.0f, 90.0f, -90.0f), Quaternion.identity)as GameObject;
		road[9]=Instantiate (Resources.Load ("secondTileRoadB3"), new Vector3 (90.0f, 90.0f, -90.0f), Quaternion.identity)as GameObject;
        /* Instantiate third world roads*/
        road[10] = Instantiate(Resources.Load("shortroadA"), new Vector3(190.0f, 190.0f, -190.0f), Quaternion.identity) as GameObject;
        road[11] = Instantiate(Resources.Load("shortroadB"), new Vector3(190.0f, 190.0f, -190.0f), Quaternion.identity) as GameObject;
        road[12] = Instantiate(Resources.Load("shortroadC"), new Vector3(190.0f, 190.0f, -190.0f), Quaternion.identity) as GameObject;
        road[13] = Instantiate(Resources.Load("jointroad"), new Vector3(190.0f, 190.0f, -190.0f), Quaternion.identity) as GameObject;
	}
	
	// Update is called once per frame
	void Update () {
		//player is outside the road

        
	    if(transform.position.y<-10.0f || transform.position.y>14.4f){
				// Leaving the height band between -10 and 14.4 ends the game; the check repeats
				// every frame while the player stays outside it.
				gameObject.GetComponent<objectcontrol>().gameisend(1, womens, womensroot);
				
				// Detached after gameisend receives it, so womens no longer follows this object's
				// transform.
				womens.gameObject.transform.parent=null;
			}
        // Escape loads scene 0 at once, without calling gameisend.
        if (Input.GetKey(KeyCode.Escape))            
                Application.LoadLevel(0);
        
	}
	
	
	void OnTriggerEnter(Collider Other){
        // Counted before the placement checks below, so a cube carrying both the tag and a
        // reference name already sees the new count.
        if (Other.gameObject.tag == "creationtag")
        {
            roadcreationcount++;
        }
        // Road placement stops once objectcontrol.end is nonzero; pickups and hits below are still
        // handled.
        if (objectcontrol.end == 0)
        {
            
            if (Other.gameObject.name == "SecondTileroadrefcubeA")
            {
                // End markers differ per set: child(0).child(0) for second-world pieces,
                // child(4).child(0) for the first world, child(1).child(0) for the third and
                // child(2) for the joint; here road[7] starts from the trigger cube's own first
                // child.
                road[7].transform.position = new Vector3(xvalue, Other.gameObject.transform.GetChild(0).transform.position.y, Other.gameObject.transform.GetChild(0).transform.position.z);
                road[8].transform.position = new Vector3(xvalue, road[7].transform.GetChild(0).transform.GetChild(0).position.y, road[7].transform.GetChild(0).transform.GetChild(0).position.z);
                road[9].transform.position = new Vector3(xvalue, road[8].transform.GetChild(0).transform.GetChild(0).position.y, road[8].transform.GetChild(0).transform.GetChild(0).position.z);
            }
       
			// Re-chains road[8] and road[9] behind road[7] at its current place.
			if(Other.gameObject.name=="SecondTileroadrefcubeB1"){
                road[8].transform.position = new Vector3(xvalue, road[7].transform.GetChild(0).transform.GetChild(0).position.y, road[7].transform.GetChild(0).transform.GetChild(0).position.z);
                road[9].transform.position = new Vector3(xvalue, road[8].transform.GetChild(0).transform.GetChild(0).position.y, road[8].transform.GetChild(0).transform.GetChild(0).position.z);
			}
			if(Other.gameObject.name=="SecondTileroadrefcubeB2"){
                // Below limit the second world loops: road[7] jumps ahead of road[9], and the next
                // triggers pull 8 and 9 after it.
                if (roadcreationcount < limit)
                {

                    road[7].transform.position = new Vector3(xvalue, road[9].transform.GetChild(0).transform.GetChild(0).position.y, road[9].transform.GetChild(0).transform.GetChild(0).position.z);
                }
                // At limit or above, the joint piece follows road[9] and first-world pieces 0 to 2
                // follow the joint; the two conditions are complements, so one branch runs per
                // trigger.
                if (roadcreationcount >= limit)
                {
                    road[13].transform.position = new Vector3(xvalue, road[9].transform.GetChild(0).transform.GetChild(0).position.y, road[9].transform.GetChild(0).transform.GetChild(0).position.z);
                    road[0].transform.position = new Vector3(xvalue, road[13].transform.GetChild(2).position.y, road[13].transform.GetChild(2).position.z);
                    road[1].transform.position = new Vector3(xvalue, road[0].transform.GetChild(4).transform.GetChild(0).position.y, road[0].transform.GetChild(4).transform.GetChild(0).position.z);
                    road[2].transform.position = new Vector3(xvalue, road[1].transform.GetChild(4).transform.GetChild(0).position.y, road[1].transform.GetChild(4).transform.GetChild(0).position.z);
                }
			}

            if (Other.gameObject.name == "TileroadrefcubeA")
            {
                road[1].transform.position = new Vector3(xvalue, road[0].transform.GetChild(4).transform.GetChild(0).position.y, road[0].transform.GetChild(4).transform.GetChild(0).position.z);
                road[2].transform.position = new Vector3(xvalue, road[1].transform.GetChild(4).transform.GetChild(0).position.y, road[1].transform.GetChild(4).transform.GetChild(0).position.z);
            }
            if (Other.gameObject.name == "TileroadrefcubeB")
            {
                // First-world loop until limit + 9; with limit 3 a count of 11 still moves road[0]
                // ahead, while 12 switches to the joint and the third world.
                if (roadcreationcount < limit+9)
                {
                    road[0].transform.position = new Vector3(xvalue, road[2].transform.GetChild(4).transform.GetChild(0).position.y, road[2].transform.GetChild(4).transform.GetChild(0).position.z);
                }
                if (roadcreationcount >= limit + 9)
                {
                    road[13].transform.position = new Vector3(xvalue, road[2].transform.GetChild(4).transform.GetChild(0).position.y, road[2].transform.GetChild(4).transform.GetChild(0).position.z);
                    // road[13] is the same joint instance used for the second-to-first switch; it
                    // is moved here.
                    road[10].transform.position = new Vector3(xvalue, road[13].transform.GetChild(2).position.y, road[13].transform.GetChild(2).position.z);
                    road[11].transform.position = new Vector3(xvalue, road[10].transform.GetChild(1).transform.GetChild(0).position.y, road[10].transform.GetChild(1).transform.GetChild(0).position.z);
                    road[12].transform.position = new Vector3(xvalue, road[11].transform.GetChild(1).transform.GetChild(0).position.y, road[11].transform.GetChild(1).transform.GetChild(0).position.z);
                }
            }
            // third environment road creation
            if (Other.gameObject.name == "shortroadrefA")
            {
                // Mirrors TileroadrefcubeA for the third world: road[11] and road[12] follow
                // road[10].
                road[11].transform.position = new Vector3(xvalue, road[10].transform.GetChild(1).transform.GetChild(0).position.y, road[10].transform.GetChild(1).transform.GetChild(0).position.z);
                road[12].transform.position = new Vector3(xvalue, road[11].transform.GetChild(1).transform.GetChild(0).position.y, road[11].transform.GetChild(1).transform.GetChild(0).position.z);

            }
            // The third world loops until the count reaches limit + 18 (21 when limit is 3), nine
            // after it was entered, as the first world does. Then
            // Random.Range(0, 2) gives only 0 or 1 and picks the second or first world, with no
            // joint piece placed.
            if (Other.gameObject.name == "shortroadrefB")
            {
                if (roadcreationcount < limit+18)
                {
                    road[10].transform.position = new Vector3(xvalue, road[12].transform.GetChild(1).transform.GetChild(0).position.y, road[12].transform.GetChild(1).transform.GetChild(0).position.z);
                }
                if (roadcreationcount >= limit+ 18)
                {
                    int n=Random.Range(0, 2);
                    if (n == 0)
                    {
                        road[7].transform.position = new Vector3(xvalue, road[12].transform.GetChild(1).transform.GetChild(0).position.y, road[12].transform.GetChild(1).transform.GetChild(0).position.z);
                        road[8].transform.position = new Vector3(xvalue, road[7].transform.GetChild(0).transform.GetChild(0).position.y, road[7].transform.GetChild(0).transform.GetChild(0).position.z);
                        road[9].transform.position = new Vector3(xvalue, road[8].transform.GetChild(0).transform.GetChild(0).position.y, road[8].transform.GetChild(0).transform.GetChild(0).position.z);
                    }
                    else if(n == 1)
                    {
                        road[0].transform.position = new Vector3(xvalue, road[12].transform.GetChild(1).transform.GetChild(0).position.y, road[12].transform.GetChild(1).transform.GetChild(0).position.z);
                        road[1].transform.position = new Vector3(xvalue, road[0].transform.GetChild(4).transform.GetChild(0).position.y, road[0].transform.GetChild(4).transform.GetChild(0).position.z);
                        road[2].transform.position = new Vector3(xvalue, road[1].transform.GetChild(4).transform.GetChild(0).position.y, road[1].transform.GetChild(4).transform.GetChild(0).position.z);
                    }
                }
            }
        }
        
        /*Getting inside the collider */
        if(Other.gameObject.name=="bulletbox")
		{
            // GetInt returns 0 for a missing key, so the first pickup stores 1.
            PlayerPrefs.SetInt("magazine", PlayerPrefs.GetInt("magazine") + 1);
			gameObject.GetComponent<objectcontrol>().bulletcountincre(100);
			// The trigger is a child of the pickup, so destroying its parent removes the pickup
			// together with the trigger.
			Destroy(Other.gameObject.transform.parent.gameObject);
		}
        if (Other.gameObject.name == "rocketbox")
		{
			gameObject.GetComponent<objectcontrol>().rocketbulletcountincre(10);
			Destroy(Other.gameObject.transform.parent.gameObject);
		}
        if (Other.gameObject.name == "healthbox")
		{
			gameObject.GetComponent<objectcontrol>().healthcountincre(100);
			Destroy(Other.gameObject.transform.parent.gameObject);
		}
		if(Other.gameObject.name=="singlebulletbox")
		{
            // Same as bulletbox, but adds 10 instead of 100.
            PlayerPrefs.SetInt("magazine", PlayerPrefs.GetInt("magazine") + 1);
            gameObject.GetComponent<objectcontrol>().bulletcountincre(10);
			Destroy(Other.gameObject.transform.parent.gameObject);
		}
        if (Other.gameObject.name == "Nitrus")
        {
			booster=1;
			Destroy(Other.gameObject.transform.parent.gameObject);
		}
        if (Other.gameObject.tag == "woodenobs")
		{
            // The sound plays only when the gamesounds preference is 0.
            if(PlayerPrefs.GetInt("gamesounds")==0)
				femaledamagesound.GetComponent<AudioSource>().audio.Play();

			gameObject.GetComponent<objectcontrol>().damageplayer(10,0);
			// The obstacle becomes dynamic and is pushed along the player's forward direction.
			Other.gameObject.rigidbody.isKinematic=false;
			Other.gameObject.rigidbody.AddForce(transform.forward*1000.0f);
			// Expects the obstacle's first child to have at least 12 children; each is made
			// non-kinematic and given a negative explosion force centred on the obstacle.
			for(int i=0;i<12;i++){			
				Other.transform.GetChild(0).transform.GetChild(i).gameObject.rigidbody.isKinematic=false;
				Other.transform.GetChild(0).transform.GetChild(i).gameObject.rigidbody.AddExplosionForce(-1000.0f,Other.transform.position,2000.0f);

			}
		
		}
		//enemy1:slow enemy
        if (Other.gameObject.tag == "monster1")
        {
            // The end test reads health before this hit's damage, so the game ends only on a hit
            // that arrives with health at 10 or less, from an enemy whose animation is enabled.
            if (gameObject.GetComponent<objectcontrol>().playershealth <= 10.0f && once == 0 &&Other.gameObject.animation.enabled==true)
            {
				womens.gameObject.transform.parent=null;
				gameObject.GetComponent<objectcontrol>().gameisend(1,womens.gameObject,womensroot);
				gameObject.GetComponent<SlowDown>().shakethecamera(true,10.0f);
				// As a trigger, the player's collider stops producing solid collisions after the
				// game ends.
				gameObject.collider.isTrigger=true;
                once = 1;
            }
            // Hits from an enemy with no health left do nothing, not even the push.
            if (Other.gameObject.GetComponent<enemyAI>().health > 0)
            {
                if(PlayerPrefs.GetInt("gamesounds")==0)
					femaledamagesound.GetComponent<AudioSource>().audio.Play();

				// Damage is skipped at health 10 or less, which the branch above handles, or while
				// booster is set; monster1 deals 15, monster2 30.
				if(gameObject.GetComponent<objectcontrol>().playershealth>10.0f && Other.gameObject.animation.enabled==true){
					if(booster==0)
						gameObject.GetComponent<objectcontrol>().damageplayer(15,255);
				}
			// The enemy is shoved forward and flagged through trigofafterattack even when no
			// damage was dealt.
			Other.gameObject.rigidbody.AddForce(transform.forward*10000.0f);
			Other.gameObject.GetComponent<enemyAI>().trigofafterattack=true;
				gameObject.GetComponent<SlowDown>().shakethecamera(true,10.0f);
            }

        }
        if (Other.gameObject.name == "zzthirdworldentered")
        {
            paththirdworldentered = 1;
        }
		if(Other.gameObject.tag=="monster2"){
			// Unlike monster1, this end branch turns off the womens animation and makes womensroot
			// non-kinematic instead of unparenting womens.
			if(gameObject.GetComponent<objectcontrol>().playershealth<=10.0f &&  once==0 &&Other.gameObject.animation.enabled==true){
				womens.gameObject.animation.enabled=false;
				womensroot.gameObject.rigidbody.isKinematic=false;
				gameObject.GetComponent<objectcontrol>().gameisend(1,womens.gameObject,womensroot);
				gameObject.GetComponent<SlowDown>().shakethecamera(true,15.0f);
				gameObject.collider.isTrigger=true;
				once=1;
			}
			if(Other.gameObject.GetComponent<enemyAI>().health>0){
                if(PlayerPrefs.GetInt("gamesounds")==0)
					femaledamagesound.GetComponent<AudioSource>().audio.Play();
				if(gameObject.GetComponent<objectcontrol>().playershealth>10.0f && Other.gameObject.animation.enabled==true){
					if(booster==0)
						gameObject.GetComponent<objectcontrol>().damageplayer(30,255);

				}
			Other.gameObject.rigidbody.AddForce(transform.forward*10000.0f);
				Other.gameObject.GetComponent<enemyAI>().trigofafterattack=true;
				// monster2 shakes harder: 15 when ending the game and 20 on a hit, against 10 for
				// both in monster1.
				gameObject.GetComponent<SlowDown>().shakethecamera(true,20.0f);
				
			}	
		}
		if(Other.gameObject.tag=="monster3"){
			// monster3 follows monster1, except the end shake is 15 and the push is twice as
			// strong, 20000.
			if(gameObject.GetComponent<objectcontrol>().playershealth<=10.0f &&  once==0 &&Other.gameObject.animation.enabled==true){
				womens.gameObject.transform.parent=null;
				gameObject.GetComponent<objectcontrol>().gameisend(1,womens.gameObject,womensroot);
				gameObject.GetComponent<SlowDown>().shakethecamera(true,15.0f);
				gameObject.collider.isTrigger=true;
				once=1;
			}
			if(Other.gameObject.GetComponent<enemyAI>().health>0){
                if(PlayerPrefs.GetInt("gamesounds")==0)
					femaledamagesound.GetComponent<AudioSource>().audio.Play();
				if(gameObject.GetComponent<objectcontrol>().playershealth>10.0f && Other.gameObject.animation.enabled==true){
					if(booster==0)
						gameObject.GetComponent<objectcontrol>().damageplayer(15,255);

				}
			Other.gameObject.rigidbody.AddForce(transform.forward*20000.0f);
				Other.gameObject.GetComponent<enemyAI>().trigofafterattack=true;
				gameObject.GetComponent<SlowDown>().shakethecamera(true,10.0f);
				
			}	
		}

		


	}
}
