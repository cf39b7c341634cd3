using UnityEngine;

/// <summary>
/// Sits on the car. Passes the game's calls to its Android activity, where the toast, the
/// leaderboard list and the current scene are handled.
/// </summary>
public class AndroidClasses : MonoBehaviour {

	public static void showToast(string text){
		callactivity("showToast",text);
	}

	public static void hideLeaderboardListview(){
		callactivity("hideLeaderboardListview");
	}

	public static void setScene(string name){
		callactivity("setScene",name);
	}

	static void callactivity(string method,params object[] args){
		AndroidJavaClass player=new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		player.GetStatic<AndroidJavaObject>("currentActivity").Call(method,args);
	}
}
