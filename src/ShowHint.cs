/*
 * Shows a hint at the target's centre while the item is pressed and hides it on release. The
 * target is taken from DragItemToTarget or DragNPlayObject on the same object, or from
 * manualTarget. Start creates one hidden hint instance. Touching the target hides the hint and
 * removes this component.
 */
using UnityEngine;

public class ShowHint : MonoBehaviour {
	
	
	public bool getFromDrag;
	public Collider2D manualTarget;
	private Collider2D targetTemp;
	
	
	public GameObject HintSample;
	private GameObject myHint;
	
	public bool secondHintHideRule;
	
	private bool canShow;
	
	public bool showIfNotStartPos;
	private Vector3 startPos;
	
	
	void Start () {
		if(getFromDrag){
			
			DragItemToTarget drag = GetComponent<DragItemToTarget>();
			if(drag != null)
			targetTemp = drag.target;
			
			DragNPlayObject dragDress = GetComponent<DragNPlayObject>();
			if(dragDress != null)
			targetTemp = dragDress.target;
			
		}else{
			targetTemp = manualTarget;
		}
		
		myHint = (GameObject) Instantiate(HintSample,targetTemp.transform.position,Quaternion.identity);
		myHint.SetActive(false);
		
		startPos = transform.localPosition;
	}
	
	void Update () {
		// The hint is re-shown on any frame the item is away from its start while the hint is
		// hidden, so it reappears right after OnMouseUp hides it.
		if(showIfNotStartPos && transform.localPosition != startPos && myHint.activeSelf == false){
			myHint.SetActive(true);
			myHint.transform.position = targetTemp.collider2D.bounds.center;
			canShow = false;
		}
	}
	
	void OnMouseDown() {
		if(!enabled)
			return;
		
		canShow = true;
		
		// The first press shows the hint at once. Later presses go through Invoke, delayed by 1 s
		// under secondHintHideRule, and a release within that second clears canShow so doShowHint
		// does nothing.
		if(FisrtTime){
			
			doShowHint();
			
			FisrtTime = false;
		}else{
			if(secondHintHideRule){
				Invoke("doShowHint",1);
			}else{
				Invoke("doShowHint",0);
			}
		}
	}
	void OnMouseUp(){
		if(!enabled)
			return;
		
		myHint.SetActive(false);
		canShow = false;
	}
	
	private bool FisrtTime = true;
	void doShowHint(){
		if(canShow && !myHint.activeSelf){
			myHint.SetActive(true);
			myHint.transform.position = targetTemp.collider2D.bounds.center;
		}
	}
	
	void OnTriggerEnter2D(Collider2D other) {
		if(!enabled)
			return;
		
		if(other.Equals(targetTemp)){
			showIfNotStartPos = false;
			
			canShow = false;
			myHint.SetActive(false);
			
			Destroy(this);
		}
	}
	
}
