/*
 * Shows one digit from ten child objects built from the prefab set that the type name picks. All
 * children but the current one are parked far off screen. setNum moves the chosen child onto the
 * object's position, and -1 hides the digit.
 */
using UnityEngine;
using System.Collections;

public class Num : MonoBehaviour {
		
	public GameObject[] ScoreNum;
	public GameObject[] LevelNum;

    public GameObject[] HintNum; 
	
	public GameObject[] HighScoreNum;

	private string NumName;
	
	private int currentNum;
	
	private ArrayList NumberArray;
	
	
	[HideInInspector]
	public bool visible;
	
	// Use this for initialization
	void Start () {
		
	}	
	
	/// <summary>
	/// Builds all ten copies even when show is false. currentNum is 0 before any setNum, so with
	/// show true only digit 0 stays in place and visible is set.
	/// </summary>
	public void init(string type,bool show){
		NumName = type;
		for(int i=0;i<10;i++){
			if(NumberArray==null)
				NumberArray = new ArrayList ();	
			GameObject tmp = Instantiate (getDigitObj(i), new Vector3(transform.position.x,transform.position.y,0), Quaternion.identity) as GameObject;
			tmp.transform.parent = transform;
			
			NumberArray.Add(tmp);
			if(currentNum!=i || !show){				
				setNumGone(tmp);				
			}else{
				visible=true;	
			}
			
		}
	}
	
	/// <summary>
	/// Hides by moving the digit to y 1000, keeping x and z, rather than disabling it.
	/// </summary>
	private void setNumGone(GameObject tmp){
		tmp.transform.position = new Vector3(transform.position.x,1000,transform.position.z);
	}
	
	private void setNumShow(GameObject tmp){
		tmp.transform.position = transform.position;		
	}
	
	/// <summary>
	/// tmp must be -1 or 0 to 9, because it indexes NumberArray.
	/// </summary>
	public void setNum(int tmp){
		if(tmp==-1){
			visible=false;
			setNumGone(NumberArray[currentNum] as GameObject);
			currentNum=0;
			
		}else if(visible=true && currentNum !=tmp){		
			setNumGone(NumberArray[currentNum] as GameObject);
			currentNum=tmp;			
			setNumShow(NumberArray[currentNum]as GameObject);
		}else{
			visible=true;
			currentNum=tmp;
			setNumShow(NumberArray[currentNum]as GameObject);
		}					
	}
	
	/// <summary>
	/// Score and HighScore share the ScoreNum prefabs, and an unmatched name returns null.
	/// </summary>
	private GameObject getDigitObj(int index){
		
		if(NumName.Equals("Score") || NumName.Equals("HighScore")){
			return ScoreNum[index];
		}else if(NumName.Equals("Level")){
			return LevelNum[index];
		}else if(NumName.Equals("Hint")){
            return HintNum[index];
        }else  if(NumName.Equals("High")){
			return HighScoreNum[index];
		}
		
		return null;
	}
	
	
	
	// Update is called once per frame
	void Update () {
		
	}
}
