/*
 * Hides a hint object once, on a chosen trigger: a click on this collider, any left click, or
 * another object becoming active. It then removes this component so the trigger never fires again.
 * MyHint defaults to this component's own object.
 */
using UnityEngine;

public class Hint1time : MonoBehaviour {
	
	public enum DelMode{
		DelWhenTouchObject,
		DelWhenTouchScreen,
		DelWhenOtherActive
	}
	
	public GameObject MyHint;
	
	public DelMode myMode;
	
	public GameObject checkThing;
	
	void Start () {
		if(MyHint == null){
			MyHint = this.gameObject;
		}
	}
	
	void Update () {
		if(myMode == DelMode.DelWhenTouchScreen && Input.GetMouseButtonDown(0) ){
			doAction();
		}
		// checkThing must be assigned when this mode is used.
		if(myMode == DelMode.DelWhenOtherActive && checkThing.activeSelf){
			doAction();
		}
	}
	void OnMouseDown() {
		if(myMode == DelMode.DelWhenTouchObject){
			Debug.Log("DEL WHEN TOUCH");
			doAction();
		}
	}
	
	void doAction(){
		MyHint.SetActive(false);
		Destroy(this);
	}
	
}
