/*
 * Runs the menu scene. On its first Start in the process it creates the AndroidInterface object
 * that other scenes reach through GameData. It also starts the menu music with mute flags taken
 * from GameData, and maps button names to scene loads or platform calls.
 */
using UnityEngine;

public class MenuControl : MonoBehaviour {
	
	public GameObject AndInterface;
	
	public AudioClip buttonClip;
	// Use this for initialization
	void Start () {	
	
		// androidInit is static, so later returns to the menu skip creation. DontDestroyOnLoad
		// keeps the first interface alive across scene loads.
		if(!GameData.androidInit){
			GameData.androidInit = true;
			GameObject AndOBJ =Instantiate(AndInterface) as GameObject;
			GameData.AndroidInterface = AndOBJ.GetComponent("AndroidInterface") as AndroidInterface;
			DontDestroyOnLoad(AndOBJ.transform.gameObject);
		}
		
		// The scene needs a MenuMusic object with an AudioSource.
		GameObject menuMusic = GameObject.Find("MenuMusic");
		AudioSource music=menuMusic.audio;
		audio.mute=!GameData.sound;
		music.mute = !GameData.music;
		music.Play();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public  void menuButtonhandle(string name){
		switch(name){
			
		
			case "play":	
				audio.PlayOneShot(buttonClip);
				Application.LoadLevel("Main");
			break;
			case "more":
				audio.PlayOneShot(buttonClip);
				GameData.AndroidInterface.ShowMoreGame();
				break;
			case "high":
				audio.PlayOneShot(buttonClip);
				Application.LoadLevel("High");
				break;
			case "Help":
				audio.PlayOneShot(buttonClip);
				Application.LoadLevel("Help");
				break;
			case "rank":
				audio.PlayOneShot(buttonClip);
				GameData.AndroidInterface.ShowLeaderBoard();
				break;
				
		}
	}
}
