/*
 * Applies a one-time set of changes on the first click: an optional move to a transform, rotation,
 * scale, sprite swap, sound, and collider removal. isDone blocks later clicks and can be read
 * through checkDone.
 */
using UnityEngine;

public class TouchItem : MonoBehaviour {
	
	public bool useNewPos;
	public bool useNewScale;
	public bool useNewRotation;
	public bool useNewSprite;
	
	public bool DelColWhenEnd;

	public Transform newPos;
	public Vector3 newScale;
	public Vector3 newRotaion;
	public Sprite newSprite;

	public AudioClip soundOnTouch;
	
	void Start () {
	
	}
	
	void Update () {
	}
	
	private bool isDone;
	
	void OnMouseDown() {
		
		if (isDone)
			return;
		
		if(useNewPos)
			transform.position = newPos.position;
		
		if(useNewRotation)
		transform.localRotation = Quaternion.Euler(newRotaion);
		
		if(useNewScale)
			transform.localScale = newScale;
		
		if(useNewSprite){
			GetComponent<SpriteRenderer>().sprite = newSprite;
		}
		
		if(soundOnTouch != null)
			AudioSource.PlayClipAtPoint(soundOnTouch, Vector3.zero);
		
		// Destroying the collider also stops further OnMouseDown calls on this object.
		if(DelColWhenEnd)
			Destroy(collider2D);
		
		isDone = true;
	}
	
	public bool checkDone(){
		return isDone;
	}
}
