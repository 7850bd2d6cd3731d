/*
 * Shows a floating score. Setting SCORE spawns one animated digit per place under this object,
 * with the units digit at local x 0 and higher places further left. The whole object is destroyed
 * one second later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;




public class PopScore : MonoBehaviour {
	public Animator[] Num;

	// Use this for initialization
	void Start () {
		
	}
		
	private int score;
	public int SCORE{
		set{
			score=value;
			// Indexes Num by digit value, so Num needs ten entries.
			if(score<10){
				Animator n=Instantiate(this.Num[score]) as Animator;
				n.transform.parent=gameObject.transform;
				n.transform.localPosition=Vector3.zero;
			}else if(score<100){
				int g=score%10;
				int s=score / 10 % 10;				
				Animator n2 =Instantiate(this.Num[s]) as Animator;
				n2.transform.parent=transform;
				n2.transform.localPosition=new Vector3(-0.13f,0,0);
				Animator n=Instantiate(this.Num[g]) as Animator;
				n.transform.parent=transform;
				n.transform.localPosition=Vector3.zero;
			}else{
				int g=score%10;
				int s=score / 10 % 10;
				int b=score / 100 % 10;
				Animator n3 =Instantiate(this.Num[b]) as Animator;
				n3.transform.parent=transform;
				n3.transform.localPosition=new Vector3(-0.26f,0,0);
				Animator n2 =Instantiate(this.Num[s]) as Animator;
				n2.transform.parent=transform;
				n2.transform.localPosition=new Vector3(-0.13f,0,0);
				Animator n=Instantiate(this.Num[g]) as Animator;
				n.transform.parent=transform;
				n.transform.localPosition=new Vector3(0,0,0);
			}
            StartCoroutine(Dispose());
		}
	}
	IEnumerator Dispose(){
		yield return new WaitForSeconds(1.0f);
		Destroy(gameObject);
	}
}
