/*
 * Handles a dragged object reaching its target, matched either by collider or by tag. On a hit it
 * hides its sprite and disables its collider and, optionally, the colliders of tagged buttons.
 * Then it either activates an object or sets an Animator's "stage" integer. After time2enableBack
 * seconds, ComeBack restores the object unless delOnTarget is set, and ActiveButtonBack re-enables
 * the buttons.
 */
using UnityEngine;

public class DragNPlayObject : MonoBehaviour {
	
	public Collider2D target;
	public string targetTag;
	
	public enum TargetMode{
		BYCOL,
		BYTAG
	}
	
	public TargetMode targetmode;
	
	public enum ActionMode{
		ActiveObject,
		ChangeAnimaionStage
	}
	
	public ActionMode actionMode;
	
		
	public GameObject onTargetAction;
	public Animator onTargetAnimator;
	public int onTargetAnimatorStage;
	
	
	public bool delOnTarget;
	
	public bool disableButtonsOnAction;
	
	public float time2enableBack = 3;
	
	public string buttonsTab = "ButtonItem";
	
	
	private Drag drag;
	private SpriteRenderer sr;
	
	void Start () {
		// Hidden at start so a hit on the target can reveal it.
		if(onTargetAction != null)
		onTargetAction.SetActive(false);
		
		drag = GetComponent<Drag>();
		sr = GetComponent<SpriteRenderer>();
	}
	
	void Update () {
	}
	
	void OnTriggerEnter2D(Collider2D other) {
		if(targetmode == TargetMode.BYCOL && other == target){
			OnTriggerEnter2DEvent(other);
		}
		if(targetmode == TargetMode.BYTAG && other.tag.Equals(targetTag)){
			
			OnTriggerEnter2DEvent(other);
		}
	}
	
	void OnTriggerEnter2DEvent(Collider2D other){
		if(drag != null)
			drag.onGoal = true;
		
		// Prevents repeated triggers until ComeBack turns the collider back on.
		collider2D.enabled = false;
		
		if(disableButtonsOnAction){
			GameObject[] buttonItem = GameObject.FindGameObjectsWithTag(buttonsTab);
			foreach (GameObject item in buttonItem){
				if(item.collider2D != null)
					item.collider2D.enabled = false;
			}
		}
		
		if (sr != null) {
			sr.enabled = false;
		}
		
		if(actionMode == ActionMode.ActiveObject){
			onTargetAction.SetActive(true);
		}
		if(actionMode == ActionMode.ChangeAnimaionStage){
			onTargetAnimator.SetInteger("stage",onTargetAnimatorStage);
		}
		
		if(onTargetAction != null && onTargetAction.animation != null && onTargetAction.animation.clip != null)
			Debug.Log(onTargetAction.animation.clip.length);
		
		// With delOnTarget the object is never restored and stays hidden and without a collider.
		if(!delOnTarget)
			Invoke("ComeBack",time2enableBack);
		
		if(disableButtonsOnAction)
			Invoke("ActiveButtonBack",time2enableBack);
		
	}
	
	void ComeBack(){
		if(actionMode == ActionMode.ActiveObject){
			onTargetAction.SetActive(false);
		}
		
		if (drag != null) {
			drag.Reset();
		}
		
		collider2D.enabled = true;
		
		if (sr != null) {
			sr.enabled = true;
		}
	}
	void ActiveButtonBack(){
		if(disableButtonsOnAction){
			GameObject[] buttonItem = GameObject.FindGameObjectsWithTag(buttonsTab);
			foreach (GameObject item in buttonItem){
				
				// Buttons whose sprite is hidden are skipped, so they stay unclickable.
				if(item.GetComponent<SpriteRenderer>() != null && item.GetComponent<SpriteRenderer>().enabled == false)
					continue;
					
				if(item.collider2D != null)
					item.collider2D.enabled = true;
			}
		}
				
	}
}
