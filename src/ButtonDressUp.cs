/*
 * Cycles this button through its list of sprites and applies the chosen one to a target renderer.
 * Each click picks the next sprite and shows it on a hidden flying copy, which can tween over to
 * the target before the sprite is applied there. Awake builds the flying copy (plus an add-on
 * child) under the button and records rest positions. Start collects the ButtonDressUp objects in
 * the scene so a click can reset them all before this one starts a looping bob and scale tween.
 * ChangeSprite runs either as the tween's completion callback or directly, and relies on the index
 * and effect that OnMouseDown set.
 */
using UnityEngine;

public class ButtonDressUp : MonoBehaviour {

	/// <summary>
	/// Starts at -1 so the first click's increment lands on index 0.
	/// </summary>
	private int index = -1;
	
	public enum MODE{
		FINDTAG,
		DIRECT
	}
		
	public GameObject menu1;
	public GameObject menu2;
	
	public bool isEnd;
	
	TestConnect Connect;
	
	
	public MODE myMode = MODE.DIRECT;
	public string targetTag = string.Empty;
	
	
	public SpriteRenderer dressTarget;
	public SpriteRenderer dressTargetAddOn;
	
	public Sprite[] dresses;
	public Sprite[] dressesAddOn;
	
	public float timeFly = 1;
	
	public bool useFly = true;
	
	private GameObject effect;
	public GameObject effecttemp;
	
	public string FlyLayer = "Effect";
	public int FlyLayerOrder = 2;
	
	public string EffectLayer = "Effect";
	public int EffectLayerOrder = 1;
	
	public AudioClip sound;
	public AudioClip buttonSound;
	
	public SpriteRenderer[] thing2Show;
	public SpriteRenderer[] thing2Hide;
	
	private Vector3 startPos;
	
	private GameObject temp;
	private SpriteRenderer tempsr;
	
	private GameObject shadownObject;
	
	private Vector3 startRootPos;
	private Vector3 startShadownPos;
	
	private ButtonDressUp[] buttons;
	
	public iTween.EaseType easeType;
	public iTween.EaseType ScaleEaseType;
	
	private GameObject tempAddON;
	private SpriteRenderer tempAddONSR;
	
	void Awake () {
		if(myMode == MODE.FINDTAG){
			// In FINDTAG mode the inspector value is replaced by the renderer on the first object
			// carrying targetTag, so such an object must exist when Awake runs.
			dressTarget = GameObject.FindWithTag(targetTag).GetComponent<SpriteRenderer>();
		}
		
		temp = new GameObject("temp");
		tempsr = temp.AddComponent<SpriteRenderer>();
		tempsr.enabled = false;
		
		tempsr.sortingLayerName = FlyLayer;
		tempsr.sortingOrder = FlyLayerOrder;
		temp.transform.position = this.transform.position;
		// Parenting before reading localPosition stores startPos in the button's local space,
		// which OnMouseDown reuses to put the copy back.
		temp.transform.parent = this.transform;
		
		startPos = temp.transform.localPosition;
		
		if(dressTargetAddOn != null){
			tempAddON = new GameObject("temp_01");
			tempAddONSR = tempAddON.AddComponent<SpriteRenderer>();
			tempAddONSR.enabled = false;
			
			tempAddONSR.sortingLayerName = FlyLayer;
			// One below the fly order, so the add-on sprite draws behind the main flying sprite.
			tempAddONSR.sortingOrder = FlyLayerOrder -1;
			tempAddON.transform.parent = temp.transform;
		}
		
		// The first child is treated as the shadow, so the button needs at least one child.
		shadownObject = this.transform.GetChild(0).gameObject;
		
		startRootPos = this.transform.position;
		startShadownPos = shadownObject.transform.position;
	}
	
	void Start () {
		buttons = FindObjectsOfType ( typeof (ButtonDressUp) ) as ButtonDressUp[];
	}
	
	void Update () {
	}
	
	private bool showEndOnce = true;
	
	void OnMouseDown() {
		
		// showEndOnce is cleared before the connection check, so if the first end click is not
		// connected the menus are never shown by later clicks.
		if(isEnd && showEndOnce){
			showEndOnce = false;
			Connect = GameObject.Find("LoadAdsApp").GetComponent<TestConnect>();
			if(Connect.Connected){
				MyAdsManager.HideBanner();
				
				GameObject.Find("CameraP").GetComponent<FullScreen>().EnableBanner = false;
				menu1.SetActive(true);
				menu2.SetActive(true);
			}
		}
		
		if(buttonSound != null){
			AudioSource.PlayClipAtPoint(buttonSound, Vector3.zero);
		}
		
		
		
		// Resetting all buttons stops their highlight tweens, so only the clicked button animates.
		foreach (ButtonDressUp button in buttons){
			button.Reset();
		}
		
		Select();
		
		// Reparent, reset, then detach: this puts the copy back on the button, then frees it so
		// the button's own bob tween does not drag it during the flight.
		temp.transform.parent = this.transform;
		temp.transform.localPosition = startPos;
		temp.transform.parent = null;
		
		index ++;
		
		// Wraps around: with 3 dresses, successive clicks give 0, 1, 2, 0.
		if(index >= dresses.Length){
			index = 0;
		}
		
		tempsr.sprite = dresses[index];
		
		if(tempAddON != null && dressTargetAddOn != null){
			tempAddONSR.enabled = true;
			// The add-on list may be shorter; with 3 dresses and 2 add-ons, index 2 flies with no
			// add-on sprite.
			if(index <= dressesAddOn.Length -1){
				tempAddONSR.sprite = dressesAddOn[index];
			}else{
				tempAddONSR.sprite = null ;
			}
			
			tempAddON.transform.localPosition = dressTargetAddOn.transform.localPosition;
		}
		
		effect = (GameObject)Instantiate(effecttemp,temp.transform.position,effecttemp.transform.rotation);
		effect.renderer.sortingLayerName = EffectLayer;
		effect.renderer.sortingOrder = EffectLayerOrder;
		
		// The effect travels with the flying copy until ChangeSprite detaches it.
		effect.transform.parent = temp.transform;
		
		tempsr.enabled = true;
		
		if(useFly){
			
			// iTween calls ChangeSprite on this button once the copy arrives after timeFly
			// seconds.
			iTween.MoveTo(temp,iTween.Hash("position", dressTarget.transform.position,
				"time",timeFly,
				"oncomplete","ChangeSprite",
				"oncompletetarget",this.gameObject
				));
			
		}else{

			ChangeSprite();
		}
	}
	
	
	public void ChangeSprite(){
		
		showThings();
		hideThings();
		
		if(sound != null){
			AudioSource.PlayClipAtPoint(sound, this.transform.position);
		}
		
		if(effect != null){
			effect.transform.parent = null;
		}
		
		tempsr.enabled = false;
		
		if( tempAddONSR!= null){
			tempAddONSR.enabled = false;
		}
		
		dressTarget.sprite = dresses[index];
		
		if(dressTargetAddOn != null){
			if(index > dressesAddOn.Length-1){
				dressTargetAddOn.sprite = null;
			}else{
				dressTargetAddOn.sprite = dressesAddOn[index];
			}
		}
		
		temp.transform.localPosition = startPos;
	}
	
	void showThings(){
		foreach (SpriteRenderer item in thing2Show){
			item.enabled = true;
		}
	}
	
	void hideThings(){
		foreach (SpriteRenderer item in thing2Hide){
			item.enabled = false;
		}
	}
	
	public void Reset(){
		
		// Stops the bob and scale tweens first so the restored position and unit scale are not
		// overwritten.
		iTween.Stop(this.gameObject);
		iTween.Stop(shadownObject);
		
		this.transform.localScale = Vector3.one;
		this.transform.position = startRootPos;
		shadownObject.transform.position = startShadownPos;
	}
	
	public void Select(){
		
		this.gameObject.transform.localScale = new Vector3(1.1f,1.1f,1);
		
		iTween.MoveTo(this.gameObject, iTween.Hash("position", startRootPos + new Vector3(0,0.3f,0),"time",1,"looptype",iTween.LoopType.pingPong,"easetype",easeType));
		// The shadow's destination is computed from the button's root position, not from the
		// shadow's own start.
		iTween.MoveTo(shadownObject, iTween.Hash("position", startRootPos - new Vector3(0,1,0),"time",1,"looptype",iTween.LoopType.pingPong,"easetype",easeType));
		
		iTween.ScaleTo(this.gameObject, iTween.Hash("scale", new Vector3(1.3f,1.3f,1),"time",1,"looptype",iTween.LoopType.pingPong,"easetype",ScaleEaseType));
	}
	
}
