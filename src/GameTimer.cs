/*
 * Scales the object along x by CurrentFrame/400, so a value of 200 gives half width.
 */
using UnityEngine;

public class GameTimer : MonoBehaviour {

	private float Progress;

	private float currentframe;
	public float CurrentFrame
	{
		get
		{
			return currentframe;
		}
		set
		{
			currentframe=value;
			Progress=currentframe/400f;
        	transform.localScale=new Vector3(Progress,1,1);  
		}
	}
}
