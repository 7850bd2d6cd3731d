/*
 * Bridges the game to the current Android activity: Start looks it up, and each public action
 * forwards a command name and one string argument to its onEvent method. Score submission is gated
 * by a one-shot GameData flag.
 */
using UnityEngine;

public class AndroidInterface : MonoBehaviour {
	
	AndroidJavaObject activity;

	void Start () {
		name = "AndroidManager";
		// When GameData.isDebug is set, no activity is fetched and the field stays null.
		if(!GameData.isDebug){
			var actClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			activity = actClass.GetStatic<AndroidJavaObject>("currentActivity");
		}
	}
	public void ShowMoreGame(){
		activity.Call("onEvent","MoreGame","");
	}
	public void ShowLeaderBoard(){
		activity.Call("onEvent","ShowLeaderBoard","");
	}
	public void SubmitHighScore(){
		if(GameData.getHighScore() != 0 && GameData.canSubmit){
			// Cleared before the call, so the score is sent once until canSubmit is set again.
			GameData.canSubmit = false;
			activity.Call("onEvent","SubmitScore",GameData.getHighScore()+"");
		}else{
			TostMessage("You Score is zero or You had Submited you HighScore");
		}
	}
	public void TostMessage(string msg){
		activity.Call("onEvent","TostMessage",msg);
	}
	public void ShowFeedBack(){
		activity.Call("onEvent","FeedBack","");
	}
	public void ShowFaceBook(){
		activity.Call("onEvent","FaceBook","");
	}
	public void ShowTwitter(){
		activity.Call("onEvent","Twitter","");
	}
	public void ShowShare(){
		activity.Call("onEvent","Share","");
	}
	public void ShowInterstitial(){
		activity.Call("onEvent","Interstitial","");
	}
	public void HideAd(){
		activity.Call("onEvent","HideAds","");
	}
	public void ShowAd(){
		activity.Call("onEvent","ShowAds","");
	}
	public void LeaderBoardScoreCallback(string score){
		int scr = 0;
		bool donext = int.TryParse(score,out scr);
		if(donext){
			// Only a parsed score above the stored one is saved: "120" over 100 replaces it, while
			// "abc" or "80" changes nothing.
			if(scr > 0 && scr > GameData.getHighScore() ){
				GameData.saveHighScore(scr);
			}
		}
	}
}
