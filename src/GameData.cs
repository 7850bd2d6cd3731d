/*
 * Holds settings, the Android bridge and the best score in static fields, so every scene shares
 * them. The best score lives in PlayerPrefs under HIGHSCORES and is cached in HIGHSCORE.
 */
using UnityEngine;
public class GameData : MonoBehaviour {
	public static bool music=true;
	public static bool sound=true;	
	
	public static int GemTypeNum = 6;
	
	
	public static bool canSubmit = true;
	public static AndroidInterface AndroidInterface;
	public static int HIGHSCORE;
	
	public static bool androidInit;
	
	public static bool isDebug = false;
	
	
	public static int getHighScore(){
		int high = PlayerPrefs.GetInt("HIGHSCORES");
		if(HIGHSCORE<high){
			HIGHSCORE = high;
		}
		return HIGHSCORE;
	}
	
	/// <summary>
	/// Saves only a strictly higher score, and then sets canSubmit again.
	/// </summary>
	public static void saveHighScore(int tempHigh){
		if(tempHigh>getHighScore()){
			canSubmit = true;
			HIGHSCORE = tempHigh;
			PlayerPrefs.SetInt("HIGHSCORES", HIGHSCORE);
		}
	}
}
