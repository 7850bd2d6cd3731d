using UnityEngine;
using System.Collections;

public class lightShowScipt : MonoBehaviour {
	// Use this for initialization
	void Start () {
		 StartCoroutine(Remove());
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
    IEnumerator Remove(){
        // Removes the light effect 0.7 seconds after it appears.
        yield return new WaitForSeconds(0.7f);
        Destroy(gameObject);
    }
}
