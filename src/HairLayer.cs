using UnityEngine;

/// <summary>
/// Sets draw order from world position, with 100 sorting steps per world unit, but only when the z
/// rotation changes.
/// </summary>
public class HairLayer : MonoBehaviour {
	float preRo;
	float currentRo;
	SpriteRenderer mySr;
	// Use this for initialization
	void Start () {
		mySr= 	GetComponent<SpriteRenderer>();	
		
	} 
	// Update is called once per frame
	void Update () {
		//do nothing if it's static, don't waste my perf
		currentRo = getRo();
		if(currentRo!=preRo){
			int i,h;
			if(currentRo>290 || currentRo<90){
				h=(int)(getY()*100);
			}else{
				h =-(int)(getY()*100);
			}
			
			if(currentRo>0 && currentRo<180){
				i = (int)(getX()*100);
			}else{
				i =-(int)(getX()*100);
			}
			
			mySr.sortingOrder = i+h;
			preRo = currentRo;
		}
	}
	float getRo(){
		return transform.rotation.eulerAngles.z;
	}
	float getY(){
		return transform.position.y;
	}
	
	float getX(){
		return transform.position.x;
	}
}
