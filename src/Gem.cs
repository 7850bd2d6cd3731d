/*
 * Represents one board piece whose row and column map to a world position on a 2.35-unit grid. On
 * first placement it creates its background animator, picking a random type if none is set, plus
 * overlay effects for bonus types 1 to 5. The placement methods differ only in how the gem
 * arrives: instantly, with a delayed fade-in, or with an easeOutBack move. Removal runs a scale or
 * fade tween whose completion callback destroys the background and the gem, and Removed makes
 * later placement calls return early.
 */
using UnityEngine;

public class Gem : MonoBehaviour {
	
	[HideInInspector]
	public int rowIndex;
	[HideInInspector]	
	public int colIndex;
	
	public Animator[] bgs;
	[HideInInspector]
	public Animator bg;

	[HideInInspector]
	public int type = -1;
		
	[HideInInspector]
	public GameControl game;	

	[HideInInspector]
	public bool selectAble;
	[HideInInspector]
	public bool Removed=false;
	
	public bool visible=true;
	
	public bool updateUsed=true;
	
	[HideInInspector]
	public int bounsType;
	
	public Animator Bomb;
	public Animator Bomb2;
	public Animator Light;
	public Animator DirectAinima;
	
	
	[HideInInspector]
	public int Priority;
	
	[HideInInspector]
	public bool mouseHere;
	/// <summary>
	/// World x is colIndex*2.35-8.2 and y is rowIndex*2.35-8.74, so column 3, row 2 lands at
	/// (-1.15, -4.04).
	/// </summary>
	private float gemWidth=2.35f;
	private float xOff=-8.2f;
	private float yOff=-8.74f;

	/// <summary>
	/// Only sets the bg animator's select flag, so bg must already exist from a placement call.
	/// </summary>
	public bool selected
	{
		set{
			if(value){
				bg.SetBool("select",true);
			}else{
				bg.SetBool("select",false);
			}
		}
	}	
	
	
	
	private void Start () {
		selectAble=true;		
	}
	
	


	
	/// <summary>
	/// Runs its body once, while bg is null. A negative type is replaced by a random value in [0,
	/// min(GemTypeNum, bgs.Length)), and that type indexes the background prefab.
	/// </summary>
	private void addRandomBG(){
			if(bg==null){
				if (type < 0) {
					type = Random.Range (0,Mathf.Min(GameData.GemTypeNum,bgs.Length));
				}				
				bg=Instantiate(bgs[type]) as Animator;			
							
				bg.transform.parent=transform;
				
				// Types 1 and 2 add a single Bomb or Light. Type 3 adds Bomb2 with arrows at 0 and
				// 180 degrees, type 4 adds them at 90 and -90 degrees, type 5 adds all four, and
				// other values add nothing.
				switch(bounsType){
					case 1:
						Animator bomb=Instantiate(Bomb,new Vector3(transform.position.x,transform.position.y,0),Quaternion.identity) as Animator;
						bomb.transform.parent=transform;
						break;
					case 2:
						Animator bomb2=Instantiate(Light,new Vector3(transform.position.x,transform.position.y,0),Quaternion.identity) as Animator;
						bomb2.transform.parent=transform;
						break;
					case 3:
						print("creat HDirect object===========");
						Animator bomb31=Instantiate(Bomb2,new Vector3(transform.position.x,transform.position.y,0),Quaternion.identity) as Animator;
						bomb31.transform.parent=transform;
						Animator bomb3h1=Instantiate(DirectAinima,new Vector3(transform.position.x,transform.position.y,0),Quaternion.identity) as Animator;
						bomb3h1.transform.parent=transform;	
						Animator bomb3h2=Instantiate(DirectAinima,new Vector3(transform.position.x,transform.position.y,0),Quaternion.Euler(new Vector3(0,0,180)) )as Animator;
						bomb3h2.transform.parent=transform;							
						break;
					case 4:				
						Animator bomb41=Instantiate(Bomb2,new Vector3(transform.position.x,transform.position.y,0),Quaternion.identity) as Animator;
						bomb41.transform.parent=transform;							
						Animator bomb41_2=Instantiate(DirectAinima,new Vector3(transform.position.x,transform.position.y,0),Quaternion.Euler(new Vector3(0,0,90)) )as Animator;
						bomb41_2.transform.parent=transform;						
						Animator bomb41_3=Instantiate(DirectAinima,new Vector3(transform.position.x,transform.position.y,0),Quaternion.Euler(new Vector3(0,0,-90)) )as Animator;
						bomb41_3.transform.parent=transform;	
						break;
					case 5:						
						Animator bomb5=Instantiate(Bomb2,new Vector3(transform.position.x,transform.position.y,0),Quaternion.identity) as Animator;
						bomb5.transform.parent=transform;							
						Animator Direct52=Instantiate(DirectAinima,new Vector3(transform.position.x,transform.position.y,0),Quaternion.identity)as Animator;
						Direct52.transform.parent=transform;	
						Animator Direct53=Instantiate(DirectAinima,new Vector3(transform.position.x,transform.position.y,0),Quaternion.Euler(new Vector3(0,0,180)) )as Animator;
						Direct53.transform.parent=transform;
						Animator Direct54=Instantiate(DirectAinima,new Vector3(transform.position.x,transform.position.y,0),Quaternion.Euler(new Vector3(0,0,90)) )as Animator;
						Direct54.transform.parent=transform;						
						Animator Direct54Z=Instantiate(DirectAinima,new Vector3(transform.position.x,transform.position.y,0),Quaternion.Euler(new Vector3(0,0,-90)) )as Animator;
						Direct54Z.transform.parent=transform;	
						break;
						
					
				}
				
		
					
			}
	}	
	
	private void Update () {				
		
	}


	
	public void updatePosition(){
		if(Removed)
			return;
		
		addRandomBG();
		transform.position = new Vector3(colIndex*gemWidth+xOff,rowIndex*gemWidth+yOff,0);		
	}
	
	public void delayUpdatePosition(float delay){
		if(Removed)
			return;
		
		addRandomBG();
		transform.position = new Vector3(colIndex*gemWidth+xOff,rowIndex*gemWidth+yOff,0);
		
		// Places the gem at once but fades the background in from alpha 0 after delay seconds,
		// over 0.4 seconds.
		iTween.FadeFrom(bg.gameObject,iTween.Hash("alpha",0f,"time",0.4f,"delay",delay));
		
		
	}	
	
	public void TweentoPosition(float delay){
		if(Removed)
			return;
		addRandomBG();
		
		// Moves the gem to its grid cell over 0.4 seconds. easeOutBack overshoots slightly before
		// it settles.
		iTween.MoveTo(gameObject,iTween.Hash("x",colIndex*gemWidth+xOff,"y",rowIndex*gemWidth+yOff,"easeType", "easeOutBack","time",0.4f,"delay",delay));
	}
	
	public void postionUpdate(){
		if(updateUsed){
			// Checks only until the gem first reaches y 10.06 (row 8, 8*2.35-8.74) or lower. It
			// then marks the gem visible, resets its scale and stops checking.
			if(transform.position.y<= 8*gemWidth+yOff){
				visible = true;
				updateUsed = false;
				transform.localScale = new Vector3(1,1,1);
			}	
		}
	}
	
	
	public void TweentoScaleAndDispose(){
		// Removed is set before the tween, so placement calls made during the shrink return early.
		Removed=true;				
		iTween.ScaleTo(gameObject,iTween.Hash("scale",Vector3.zero,"easeType", "linear", "time", .3f,"oncompletetarget", this.gameObject, "oncomplete", "ScaleComplete"));	
	}	
	
	
	public void delayDispose(float delay){
		
		// Removed stays false until Dispose runs when the fade completes.
		iTween.FadeTo(bg.gameObject,iTween.Hash("alpha",0f,"time",0.4f,"oncompletetarget", this.gameObject, "oncomplete", "ScaleComplete","delay",delay));
	}
	
	
	public void TweenToTargetScale(){
		
		iTween.ScaleTo(gameObject,iTween.Hash("scale",new Vector3(1,1,1),"easeType", "spring", "time", 0.5f));	
	}
	
	/// <summary>
	/// iTween calls this by name as the oncomplete target of both dispose tweens.
	/// </summary>
	public void ScaleComplete(){
		Dispose();
	}
	
	public void Dispose(){
		Removed=true;
		game=null;
		// bg must exist here, so a gem that was never placed cannot be disposed this way.
		Destroy(bg.gameObject);
		Destroy(gameObject);
	}
}
