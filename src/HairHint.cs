using UnityEngine;

public class HairHint : MonoBehaviour {
	GameObject currentMouse;
	public GameObject myHint;
	public GameObject checker;
	// Use this for initialization
	void Start () {
		// Needs a ButtonHairItem on the same object.
		currentMouse = GetComponent<ButtonHairItem>().myTouchObject;
	}
	
	// Update is called once per frame
	void Update () {
		// Shows the hint only while this button's cursor object is the current one and a checker
		// is set.
		if(currentMouse==HairMakerManager.objectOnTouch && check()){
			 if(!myHint.activeSelf) myHint.SetActive(true);
		}else{
			if(myHint.activeSelf) myHint.SetActive(false);
		}
	}
	bool check(){
		if(checker==null) return false;//no need to check
		if(currentMouse==null) return false;//no mouse used
		return true;
	}
}
