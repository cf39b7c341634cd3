using UnityEngine;

public class backpressed : MonoBehaviour {
    
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}

	 /// <summary>
	 /// Scenes load by build index, so they depend on build order. The menu call hides the
	 /// leaderboard list first.
	 /// </summary>
	 public void gotoMenuScene(){
		AndroidClasses.hideLeaderboardListview();
        Application.LoadLevel(0);
	}
   
    public void gotoGarageScene(){
        Application.LoadLevel(1);
    }
	public void gotoGameScene(){
		Application.LoadLevel(2);
	}
    public void gotoGameEndScene()
    {
        Application.LoadLevel(3);
    }
}
