/*
 * Fills five child labels with this run's coins, the saved miles to two decimals, kills and score.
 * It then adds the run's coins to the saved totalcoins, which every Start adds again.
 */
using UnityEngine;

public class gameenddisplay : MonoBehaviour {
	GameObject car;
	// Use this for initialization
	void Start () {
		car=GameObject.Find("car");
		transform.GetChild(0).GetComponent<UILabel>().text=objectcontrol.coins.ToString();
		transform.GetChild(1).GetComponent<UILabel>().text=PlayerPrefs.GetFloat("miles").ToString("F2");
		transform.GetChild(2).GetComponent<UILabel>().text=PlayerPrefs.GetInt("kills").ToString();
		transform.GetChild(3).GetComponent<UILabel>().text=PlayerPrefs.GetInt("score").ToString();
		PlayerPrefs.SetInt("totalcoins",PlayerPrefs.GetInt("totalcoins")+objectcontrol.coins);
		transform.GetChild(4).GetComponent<UILabel>().text=PlayerPrefs.GetInt("totalcoins").ToString();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
