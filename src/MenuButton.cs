using UnityEngine;

public class MenuButton : MonoBehaviour {
	public string ButtonName;
	private GameObject menu;
	private SpriteRenderer sr;
	
	
	
	// Use this for initialization
	void Start () {
		menu = GameObject.Find("gameControl");
		sr = GetComponent<SpriteRenderer>();
	}
		
	
	void OnMouseDown()
	{
		sr.color = new Color(1.0f,1.0f,1.0f,0.6f);
	}
	
	void OnMouseUp()
	{
		sr.color = new Color(1.0f,1.0f,1.0f,1.0f);
		if(menu == null){
			Debug.Log("OnMouseDown1");
		}		
		
		// The log above does not stop execution, so a missing gameControl object still fails here.
		// Menu buttons find MenuControl on the object named gameControl.
		MenuControl control = menu.GetComponent("MenuControl") as MenuControl;
		
		if(control!=null){
			control.menuButtonhandle(ButtonName);
		}
	}
}
