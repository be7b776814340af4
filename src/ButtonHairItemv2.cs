/*
 * Works like ButtonHairItem, pushing the same settings into HairMakerManager's statics on press.
 * Pressing does not call Action, though, so the button does not start its tween. Instead of
 * showing an object, it can hide one. It has no Active or Disactive; the public canPress drives
 * the grey-out and the collider each Update.
 */
using UnityEngine;

public class ButtonHairItemv2 : MonoBehaviour {
	
	public HairMakerManager.GAMETYPE myGameType=HairMakerManager.GAMETYPE.nope;
	public Color myColor;
	public Sprite myTexture;
	public GameObject myTouchObject;
	public GameObject myEffectTouch;
	public  GameObject myXP;
	public AudioClip myTouchSound;
	public AudioClip myButtonSound;
	public bool playAniOnTouch;
	
	public bool changeStraightRage=false;
	public float StraightRage=0.5f;

	
	public GameObject thing2HideOnClick;
	
	private Vector3 startScale;
	private Vector3 startPos;
	private SpriteRenderer mySr;
	public bool canPress=true;
	// Use this for initialization
	void Awake () {
		startScale = transform.localScale;
		startPos = transform.localPosition;
		mySr = GetComponent<SpriteRenderer>();
	}
	// Update is called once per frame
	void Update () {
		if(canPress){
			mySr.color=Color.white;
			collider2D.enabled=true;
		}else{
			mySr.color=Color.gray;
			collider2D.enabled=false;
		}
	}
	
	void OnMouseDown(){
		if(myButtonSound!=null)
			AudioSource.PlayClipAtPoint(myButtonSound,Vector3.zero);
		
		HairMakerManager.gameType = myGameType;
		// Alpha is set to 1 so the color written into the manager is always opaque.
		myColor.a = 1;
		HairMakerManager.myColor = myColor;
		if(myTexture!=null){
			HairMakerManager.myText=myTexture;
		}
		if(changeStraightRage)
			HairMakerManager.StraightRage = StraightRage;
		// Hidden before the touch object swap below, so it disappears on the same press that
		// selects this tool.
		if(thing2HideOnClick!=null)
			thing2HideOnClick.SetActive(false);
		HairMakerManager.playAniOnTouch=playAniOnTouch;
		//active particle
		if(myXP!=null){
			HairMakerManager.parXP=myXP;
		}
		//HAN CHE OBJECT CAU RA
		if(HairMakerManager.objectOnTouch!=null){
			// The previous tool's touch object is switched off first, or it would linger after the
			// manager stops tracking it.
			HairMakerManager.objectOnTouch.SetActive(false);
		}
		if(myTouchObject!=null){
			HairMakerManager.objectOnTouch=myTouchObject;
		}else{
			HairMakerManager.objectOnTouch=null;
		}
		if(myEffectTouch!=null){
			HairMakerManager.effectOnTouch=myEffectTouch;
		}else{
			HairMakerManager.effectOnTouch=null;
		}
		if(myTouchSound!=null){
			HairMakerManager.touchSound=myTouchSound;
			HairMakerManager.myAudio.clip=myTouchSound;
		}else{
			HairMakerManager.touchSound=null;
		}
	}
	
	public void ResetStages(){
		// Tweens are stopped before the transform is restored, otherwise a running ping-pong tween
		// would overwrite the restored pose on its next step.
		iTween.Stop(this.gameObject);
		transform.localScale = startScale;
		transform.localPosition = startPos;
		transform.rotation =  Quaternion.identity;
		collider2D.enabled = true;
	}
	
	public void Action(){
		// For example, with a start at y=1 the button moves to 1.4 and then tweens between 1.4 and
		// 1.7 every second.
		transform.localPosition = startPos+new Vector3(0,0.4f,0);
		iTween.RotateTo(this.gameObject,
		                iTween.Hash("rotation",new Vector3(0,0,10),
		             "time",1,"looptype",iTween.LoopType.pingPong,"islocal",true));
		iTween.MoveTo(this.gameObject,
		                iTween.Hash("position",startPos+new Vector3(0,0.7f,0),
		             "time",1,"looptype",iTween.LoopType.pingPong,"islocal",true));
		collider2D.enabled = false;
	}

}
