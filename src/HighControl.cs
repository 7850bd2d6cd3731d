/*
 * Sets up the high-score scene by finding the GameScoreScript on HighParent, building its digits
 * and showing the stored best score. Button names go to the shared AndroidInterface, or back to
 * the Menu scene.
 */
using UnityEngine;

public class HighControl : MonoBehaviour {
	public AudioClip ButtonClip;
	[HideInInspector]
	public GameScoreScript HighScore;
	// Use this for initialization
	void Start () {
		audio.mute=!GameData.sound;
		GameObject scoreObj = GameObject.Find("HighParent");
							
		HighScore=scoreObj.GetComponent("GameScoreScript") as GameScoreScript;			
		
		// init must come first, because setNumber indexes the digit list that init fills.
		HighScore.init();
							
		HighScore.setNumber(GameData.getHighScore());
	}	
	
	public  void HighButtonhandle(string name){
		switch(name){
			
		
			case "submit":
				audio.PlayOneShot(ButtonClip);
				GameData.AndroidInterface.SubmitHighScore();		
			break;
			case "more":
				audio.PlayOneShot(ButtonClip);
				GameData.AndroidInterface.ShowMoreGame();
				break;
			
			case "back":
				audio.PlayOneShot(ButtonClip);
				Application.LoadLevel("Menu");
				break;
				
		}
	}
}
