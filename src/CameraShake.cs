using UnityEngine;

public class CameraShake : MonoBehaviour {

	private float shakeTime;
	private float shakeAmount;
	private Vector3 originalPos;

	/// <summary>
	/// Shakes the main camera by up to amount for time seconds, then puts it back where it was.
	/// </summary>
	public static void shakeFor(float time, float amount){
		GameObject cam = Camera.main.gameObject;
		CameraShake shake = cam.GetComponent<CameraShake>();
		if(shake == null){
			shake = cam.AddComponent<CameraShake>();
			shake.originalPos = cam.transform.localPosition;
		}
		shake.shakeTime = time;
		shake.shakeAmount = amount;
	}

	void Update () {
		if(shakeTime > 0){
			transform.localPosition = originalPos + new Vector3(Random.Range(-shakeAmount,shakeAmount),Random.Range(-shakeAmount,shakeAmount),0);
			shakeTime -= Time.deltaTime;
			if(shakeTime <= 0){
				transform.localPosition = originalPos;
			}
		}
	}
}
