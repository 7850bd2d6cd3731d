using UnityEngine;
using System.Collections;

public class GameScoreScript : MonoBehaviour {
	
	public Num num;	
	public string Name;
	public int wei;	
	public bool showAll;
	public bool centerMove;
	 
	public string align="center";
	
	public float numWidth=0.5f;
		
		
	private ArrayList NumList;
	
	public int crrrentScore;
	
	public void init(){
		if(NumList==null)
			NumList = new ArrayList();
			
		for (int i = 0; i < wei; i++) {			
			Num newNum = Instantiate (num, new Vector3(transform.position.x+getpositionX(i),transform.position.y,0), Quaternion.identity) as Num;
			newNum.transform.parent = transform;	
			newNum.init(Name,showAll);
			NumList.Add(newNum);
		}
		if(align.Equals("left")){
			// For left alignment the list is reversed so index 0 still holds the units digit.
			NumList.Reverse();
		}
		setNumber(crrrentScore);
	}
	
	
	
	public void setNumber(int score){
		
		int showNum = 0;
		
		
		for(int i=0;i<wei;i++){
			
			int tmp=0;
			
			if(i==0){
				showNum++;
				tmp = score%10;
				(NumList[i] as Num).setNum(tmp);
			}else{	
				tmp = (int)Mathf.Floor(score/Mathf.Pow(10,i))%10;
				Num currNum = NumList[i] as Num;
				// Shows a zero digit when it lies inside the number, e.g. 105 keeps its middle 0;
				// a leading position is blanked with -1.
				if(tmp>0 || score > Mathf.Pow(10,i+1)-1){
					showNum++;
					currNum.setNum(tmp);
				}else if(currNum.visible){
					print("setNumber=======0");
						currNum.setNum(-1);
				}else{
					// Stops at the first digit that is neither shown nor needed, so higher
					// positions keep their state.
					break;
				}
			}
			
		}
		
		// Shifts the shown digits from where init placed them by half a digit width per extra digit,
		// e.g. 3 digits at 0.5 move right by 0.5. A left list was reversed, so its i-th digit sits
		// at place wei-1-i.
		if(centerMove && showNum>0 ){			
			for(int i=0;i<showNum;i++){
				Num number = NumList[i] as Num;
				int place = align.Equals("left") ? wei-1-i : i;
				number.transform.position = new Vector3(transform.position.x+getpositionX(place)+numWidth/2*(showNum-1),transform.position.y,0);	
			}
		}
		
		
		
	}
	
	private float getpositionX(int p){
		if(align.Equals("left")){					
			return numWidth*p;
		}
		if(align.Equals("right")){					
			return -numWidth*p;
		}
		return 0;
	}
}
