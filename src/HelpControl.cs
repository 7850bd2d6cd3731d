/*
 * Mutes its audio when sound is off and handles help-scene buttons by name. Only back plays the
 * click and loads Menu; submit and more just print.
 */
using UnityEngine;

public class HelpControl : MonoBehaviour {
	public AudioClip ButtonClip;
	// Use this for initialization
	void Start () {
		audio.mute=!GameData.sound;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public  void HelpButtonhandle(string name){
		switch(name){
			
		
			case "submit":	
				print("menuButtonhandle==submit");
			break;
			case "more":
				print("menuButtonhandle==more");
				break;
			
			case "back":
				audio.PlayOneShot(ButtonClip);
				print("help");
				Application.LoadLevel("Menu");
				break;
				
		}
	}
}
