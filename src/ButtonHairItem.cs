/*
 * A clickable tool button that, when pressed, copies its settings into HairMakerManager's static
 * fields. Those settings are the tool type, color, sprite, particle, touch object, effect, sound
 * and straighten range, and HairControl and the manager read them on later touches. Each Update
 * greys the sprite and turns off the collider while canPress is false, which is how Active and
 * Disactive switch the button. Pressing also starts a looping iTween bob-and-tilt, and ResetStages
 * stops it and returns to the pose stored in Awake.
 */
using UnityEngine;

public class ButtonHairItem : MonoBehaviour {
	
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

	public GameObject thing2show;
	
	private Vector3 startScale;
	private Vector3 startPos;
	private SpriteRenderer mySr;
	public bool canPress=true;
	// Use this for initialization
	void Awake () {
		// Recorded before any tween runs, so Action and ResetStages measure from the resting pose.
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
		// Action turns the collider off, but the next Update turns it back on while canPress is
		// true.
		Action();
		HairMakerManager.gameType = myGameType;
		// Alpha is forced to 1, so a color left transparent in the inspector still tints the hair
		// opaquely.
		myColor.a=1;
		HairMakerManager.myColor = myColor;
		if(myTexture!=null){
			HairMakerManager.myText=myTexture;
		}
		if(changeStraightRage)
			HairMakerManager.StraightRage = StraightRage;
		HairMakerManager.playAniOnTouch=playAniOnTouch;
		//active particle
		if(myXP!=null){
			HairMakerManager.parXP=myXP;
		}
		//HAN CHE OBJECT CAU RA
		if(HairMakerManager.objectOnTouch!=null){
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
		if(thing2show!=null){
			thing2show.SetActive(true);
		}
	}
	
	public void ResetStages(){
		iTween.Stop(this.gameObject);
		transform.localScale = startScale;
		transform.localPosition = startPos;
		transform.rotation =  Quaternion.identity;
		collider2D.enabled = true;
	}
	
	public void Action(){
		// Jumps 0.4 above the start, then ping-pongs once per second up to 0.7 above it while
		// tilting between 0 and 10 degrees.
		transform.localPosition = startPos+new Vector3(0,0.4f,0);
		iTween.RotateTo(this.gameObject,
		                iTween.Hash("rotation",new Vector3(0,0,10),
		             "time",1,"looptype",iTween.LoopType.pingPong,"islocal",true));
		iTween.MoveTo(this.gameObject,
		                iTween.Hash("position",startPos+new Vector3(0,0.7f,0),
		             "time",1,"looptype",iTween.LoopType.pingPong,"islocal",true));
		collider2D.enabled = false;
	}
	public void Active(){
		canPress=true;
	}
	public void Disactive(){
		canPress=false;
	}
}
