using UnityEngine;

public class Explosion : MonoBehaviour {

	public float speed = 0.03f; // speed of animation
	int x=0; // The current Column
	int y=0; // The current Row
	float nextFire; // The time For Next Fire
	public bool end=false;
	public bool rotate = false ;

	void LateUpdate ()
	{
		if(Time.time > nextFire && !end)
		{
			// Walks a 4x4 sheet row by row; frame x=2, y=1 gets offset (0.5, 0.25).
			if(y < 4 )
		{
			if( x < 5 )
			{
				renderer.material.mainTextureOffset = new Vector2( 0.25f * x,  0.25f * y);// The main Texture offSet ( i.e Moving the Texture )
				x++;
			} 
			if(x == 4)
			{
				y++;
				x = 0;
			} 
			nextFire=Time.time + speed;
		}
		// After the sixteenth frame y reaches 4, so the object is removed.
		if(x == 0 && y == 4){
			end =true;
			Destroy(gameObject);
		}
}
		if(rotate){
			transform.Rotate(2,0,0);
		}
	}
}
