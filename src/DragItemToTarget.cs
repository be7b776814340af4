/*
 * Snaps a dragged item onto its target collider the first time they touch. OnTriggerEnter2D works
 * out a landing point from the target's bounds centre plus an optional random spread and offset,
 * or else takes a fixed transform. It then tweens the item there, parents it under the target,
 * removes its Drag component and marks it done so later triggers are ignored. OnTargetAction runs
 * when the landing tween completes and applies the end-state options. PlaySound is scheduled with
 * Invoke after DelayTimeSoundPlay.
 */
using UnityEngine;

public class DragItemToTarget : MonoBehaviour {
	
	public Collider2D target;
	public Vector3 onTargetScale = Vector3.one;
	
	public bool useMoveEffect = true;
	public bool useScaleEffect = true;
	
	public bool useRange = true;
	public bool useRangeByTargetSize = true;
	public Vector3 onTargetRangeByManual = Vector3.zero;
	public Vector3 onTargetRangeByTargetSize = new Vector3(0.25f,0,0);
	
	public bool useOffset = true;
	public bool useOffsetByTargetSize = true;	
	public Vector3 onTargetOffsetByManual = Vector3.zero;
	public Vector3 onTargetOffsetByTargetSize = Vector3.zero;
	
	
	public AudioClip soundPlay;
	public GameObject winffect;
	
	public bool scaleOnTarget;
	
	public bool useNewRotation;
	public Vector3 newRotation = Vector3.zero;
	
	public bool useEndMovoNewPos;
	public Transform EndMoveNewPos;
	
	public enum SPRITECHANGEMODE{
		changeOnTriggerEnter,
		changeOnDoneMove
	}
	
	public SPRITECHANGEMODE SpriteChangeMode =  SPRITECHANGEMODE.changeOnDoneMove;
	public bool useNewSprite;
	
	public Sprite newSprite;
	
	public bool haveNewParent;
	public Transform newParent;
	
	public bool DestroyOnDone;
	
	private Vector3 startPoint;
	private Vector3 onTargetPos;
	
	public bool DelColliderOnTarget;
	
	public float DelayTimeSoundPlay;
	
	public bool ActiveOtherOnTarget;
	public GameObject thing2Active;
	
	private Drag drag;
	
	void Start () {
		drag = GetComponent<Drag>();
		startPoint = transform.localPosition;
	}
	
	private bool isDone;
	
	void OnTriggerEnter2D(Collider2D other) {
		if(!enabled)
			return;
		
		if (isDone)
			return;
		
		if(other.Equals(target)){
			
			
			if(DelColliderOnTarget)
				collider2D.enabled = false;
			
			// Flags the Drag component before it is destroyed further down.
			drag.onGoal = true;
			
			Vector3 pos = other.collider2D.bounds.center;
			
			float width = other.collider2D.bounds.size.x;
			float height = other.collider2D.bounds.size.y;
			float length = other.collider2D.bounds.size.z;
			
			Vector3 ranges = Vector3.zero;
			if(useRange){
				if(useRangeByTargetSize){
					// The spread is a fraction of the target size: with width 2 and factor 0.25, x
					// is random in [-0.5, 0.5]. The default y and z factors are 0, so only x
					// varies unless changed.
					ranges.x = Random.Range(-width * onTargetRangeByTargetSize.x,width * onTargetRangeByTargetSize.x);
					ranges.y = Random.Range(-height * onTargetRangeByTargetSize.y,height * onTargetRangeByTargetSize.y);
					ranges.z = Random.Range(-length * onTargetRangeByTargetSize.z,length * onTargetRangeByTargetSize.z);
				}else{
					ranges.x = Random.Range(-onTargetRangeByManual.x,onTargetRangeByManual.x);
					ranges.y = Random.Range(-onTargetRangeByManual.y,onTargetRangeByManual.y);
					ranges.z = Random.Range(-onTargetRangeByManual.z,onTargetRangeByManual.z);
				}
			}
			
			Vector3 offset = Vector3.zero;
			if(useOffset){
				if(useOffsetByTargetSize){
					// The offset is likewise a fraction of the size: with height 2 and factor 0.5,
					// y shifts by 1.
					offset.x = width*onTargetOffsetByTargetSize.x;
					offset.y = height*onTargetOffsetByTargetSize.y;
					offset.z = length*onTargetOffsetByTargetSize.z;
					
				}else{
					
					offset.x =onTargetOffsetByManual.x;
					offset.y =onTargetOffsetByManual.y;
					offset.z =onTargetOffsetByManual.z;
				}
			}
			
			if(!useEndMovoNewPos){
				onTargetPos = pos + ranges + offset;
			}else{
				// A fixed end transform replaces both the random spread and the offset.
				onTargetPos = EndMoveNewPos.position;
			}
			
			
			if(useMoveEffect){
				
				// Spins 1080 to 1110 degrees, three full turns plus up to 30, over 2 seconds.
				iTween.RotateTo(gameObject,new Vector3(0,0,Random.Range(1080,1110)),2);
				
				// Lifts the item 2 units above the target's pivot for 1 s. The landing move below
				// waits out that 1 s delay before it starts.
				iTween.MoveTo(gameObject, 
					iTween.Hash("position",other.transform.position + Vector3.up * 2,"time",1)
					);
				
				iTween.MoveTo(gameObject, 
					iTween.Hash("position",onTargetPos,"time",1,"delay",1,"oncomplete","OnTargetAction")
					);
			}else{
				iTween.MoveTo(gameObject, 
					iTween.Hash("position",onTargetPos,"time",1,"oncomplete","OnTargetAction")
					);
			}
			
			// The scale is tweened only when both flags are set; with only scaleOnTarget,
			// OnTargetAction sets it instantly instead.
			if(scaleOnTarget && useScaleEffect){
				iTween.ScaleTo(gameObject, 
					iTween.Hash("scale",onTargetScale,"time",1,"delay",1)
					);
			}
			
			this.gameObject.transform.parent = other.transform;
			
			if(useNewSprite && SpriteChangeMode == SPRITECHANGEMODE.changeOnTriggerEnter)
				GetComponent<SpriteRenderer>().sprite = newSprite;
			
			if(soundPlay != null){
				Invoke("PlaySound",DelayTimeSoundPlay);
			}
			
			Destroy(drag);
			
			// Set last so any later trigger returns at the isDone check.
			isDone = true;
		}
		
	}
	
	/// <summary>
	/// Completion callback of the landing tween; it destroys the object last, after all the other
	/// end actions.
	/// </summary>
	public void OnTargetAction(){
		
		if(scaleOnTarget && !useScaleEffect){
			transform.localScale = onTargetScale;
		}
		
		if(useNewSprite && SpriteChangeMode == SPRITECHANGEMODE.changeOnDoneMove)
			GetComponent<SpriteRenderer>().sprite = newSprite;
		
		if(useNewRotation){
			transform.localRotation = Quaternion.Euler(newRotation);
		}
		
		if(haveNewParent){
			transform.parent = newParent;
		}
		
		if(ActiveOtherOnTarget)
			thing2Active.SetActive(true);
		
		if(DestroyOnDone){
			Destroy(this.gameObject);
		}
		
	}
	
	public bool checkDone(){
		return isDone;
	}
	
	void PlaySound(){
		
		if(soundPlay != null){
			AudioSource.PlayClipAtPoint(soundPlay, Vector3.zero);
		}
		
		if(winffect != null){
			Instantiate(winffect,transform.position,Quaternion.identity);
		}
	}
}
