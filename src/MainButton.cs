/*
 * Dims its sprite while held and forwards the button name on release to GameControl on the
 * gameControl object.
 */
using UnityEngine;

public class MainButton : MonoBehaviour {
	
	public string ButtonName;
	private GameObject main;
	private SpriteRenderer sr;
	private GameControl app;
	
	bool pressAble = true;
	
	// Use this for initialization
	void Start () {
		main = GameObject.Find("gameControl");
		sr = GetComponent<SpriteRenderer>();
		app= main.GetComponent("GameControl") as GameControl;
	}
		
	
	void OnMouseDown()
	{
		if(!pressAble)
			return;
		sr.color = new Color(1.0f,1.0f,1.0f,0.6f);
	}
	
	void OnMouseUp()
	{
		if(!pressAble)
			return;
		// After one release, PlayAgain and BackMenu ignore all later presses.
		if(ButtonName.Equals("PlayAgain") || ButtonName.Equals("BackMenu") ){
			pressAble = false;
		}
		sr.color = new Color(1.0f,1.0f,1.0f,1.0f);
		if(main == null){
			Debug.Log("OnMouseDown1");
		}				
		if(app!=null){
			
			// Search is dropped when GameHint is zero or less, so no hint is requested.
			if(ButtonName.Equals("Search") && app.GameHint<=0){
				return;
			}
				
			app.ButtonMouseHandle(ButtonName);
		}
	}
}
