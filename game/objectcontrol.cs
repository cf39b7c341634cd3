using UnityEngine;

/// <summary>
/// Sits on the player's car with pathcreation. Holds health, ammunition, kills and coins, fires at
/// the closest monster, and ends the game.
/// </summary>
public class objectcontrol : MonoBehaviour {
	public int playershealth=100;
	public int bulletcount=50;
	public int rocketbulletscount=2;
	public int kills;
	public int coinsforkill=10;
	// Seconds between the game's end and the loading of the end scene.
	public float endtime=2.0f;
	/// <summary>
	/// Coins of this run; static so the end scene still reads them.
	/// </summary>
	public static int coins;
	/// <summary>
	/// Non-zero once the game has ended; pathcreation stops recycling the road then.
	/// </summary>
	public static int end;
	private float timing;
	private Vector3 startposition;

	void Start () {
		coins=0;
		end=0;
		startposition=transform.position;
	}

	void Update () {
		// Space fires a bullet and R a rocket at the closest monster; each press spends one.
		if(Input.GetKeyDown(KeyCode.Space) && bulletcount>0)
			{
			bulletcount--;
			shoot(1);
			}
		if(Input.GetKeyDown(KeyCode.R) && rocketbulletscount>0)
			{
			rocketbulletscount--;
			shoot(10);
			}
		if(end!=0)
			{
			timing+=Time.deltaTime;
			if(timing>endtime)
				Application.LoadLevel("final");
			}
	}

	/// <summary>
	/// closestenemy keeps a monster that has died since, so only a live, active one is hit.
	/// </summary>
	void shoot(int damage){
		GameObject enemy=creationofenemies.closestenemy;
		if(enemy && enemy.activeInHierarchy && enemy.animation.enabled)
			enemy.GetComponent<enemyAI>().Countdownforenemy(damage,enemy,0,coinsforkill);
	}

	public void bulletcountincre(int count){
		bulletcount+=count;
	}

	public void rocketbulletcountincre(int count){
		rocketbulletscount+=count;
	}

	// Health never goes above the full 100 the car starts with.
	public void healthcountincre(int count){
		playershealth+=count;
		if(playershealth>100)
			playershealth=100;
	}

	// The second value is passed by the callers but read nowhere.
	public void damageplayer(int damage,int value){
		playershealth-=damage;
	}

	public void killcount(int count){
		kills+=count;
	}

	public void coinscount(int count){
		coins+=count;
	}

	/// <summary>
	/// Creates a pickup x and z units from the given object.
	/// </summary>
	public void createbullet(int x,GameObject prefab,int z,GameObject at){
		Instantiate(prefab,at.transform.position+new Vector3(x,0,z),Quaternion.identity);
	}

	/// <summary>
	/// Ends the game once, though pathcreation calls this every frame the car is off the road:
	/// saves the miles driven, the kills and the score (a point a unit driven and ten a kill) for
	/// the end scene, which loads endtime seconds later.
	/// </summary>
	public void gameisend(int value,GameObject women,GameObject womenroot){
		if(end!=0)
			return;
		end=value;
		float distance=Vector3.Distance(startposition,transform.position);
		PlayerPrefs.SetFloat("miles",distance/1609.344f);
		PlayerPrefs.SetInt("kills",kills);
		PlayerPrefs.SetInt("score",Mathf.FloorToInt(distance)+kills*10);
	}
}
