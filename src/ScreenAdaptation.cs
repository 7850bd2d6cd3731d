/*
 * Forces this object's camera to a width/height aspect, which is 400/670 (about 0.597) by default.
 */
using UnityEngine;

public class ScreenAdaptation : MonoBehaviour {

	public Camera[] cameras;
	public float width = 400;
	public float height = 670;
	// Use this for initialization
	void Start () {
		Camera camera = gameObject.camera;
		camera.aspect = width/height;
	}
}
