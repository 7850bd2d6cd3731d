/*
 * Dims its sprite to 60% alpha while pressed and restores it on release. It then passes its
 * ButtonName to HighControl on the highControl object, which it finds once at Start.
 */
using UnityEngine;

public class HighButton : MonoBehaviour {
	public string ButtonName;
	private GameObject high;
	private SpriteRenderer sr;
	
	// Use this for initialization
	void Start () {
		high = GameObject.Find("highControl");
		sr = GetComponent<SpriteRenderer>();
	}
		
	
	void OnMouseDown()
	{
		sr.color = new Color(1.0f,1.0f,1.0f,0.6f);
	}
	
	void OnMouseUp()
	{
		sr.color = new Color(1.0f,1.0f,1.0f,1.0f);
		if(high == null){
			Debug.Log("OnMouseDown1");
		}		
		
		HighControl control = high.GetComponent("HighControl") as HighControl;
		
		if(control!=null){
			control.HighButtonhandle(ButtonName);
		}
	}
}
