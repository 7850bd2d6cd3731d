/*
 * Dims its sprite to 60% alpha while pressed and restores it on release. It then passes its
 * ButtonName to HelpControl on the helpControl object, which it finds once at Start.
 */
using UnityEngine;

public class HelpButton : MonoBehaviour {
	public string ButtonName;
	private GameObject help;
	private SpriteRenderer sr;
	
	// Use this for initialization
	void Start () {
		help = GameObject.Find("helpControl");
		sr = GetComponent<SpriteRenderer>();
	}
		
	
	void OnMouseDown()
	{
		sr.color = new Color(1.0f,1.0f,1.0f,0.6f);
	}
	
	void OnMouseUp()
	{
		sr.color = new Color(1.0f,1.0f,1.0f,1.0f);
		if(help == null){
			Debug.Log("OnMouseDown1");
		}		
		
		HelpControl control = help.GetComponent("HelpControl") as HelpControl;
		
		if(control!=null){
			control.HelpButtonhandle(ButtonName);
		}
	}
}
