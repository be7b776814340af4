/*
 * Scene controller that keeps the shared tool state as statics; the tool buttons write it and
 * every HairControl strand reads it. Start publishes the inspector prefabs to static fields and
 * creates allPar and allParXP, which strands need before they spawn particles. Each Update checks
 * the win conditions and converts the mouse to a world touchPosition, gated by this collider when
 * useTouchZone is set. It then drives the touch object and tool sound from button transitions. For
 * the one-shot tools it runs doTouchAction, which scans hits at the touch point and calls
 * doMouseDownAction on the chosen strands.
 */
using UnityEngine;
using System.Collections.Generic;

public class HairMakerManager : MonoBehaviour {

	
	public bool useTouchZone = false;
	[HideInInspector]
	public static Vector3 touchPosition;
	public static GAMETYPE gameType = GAMETYPE.nope;
	
	/// <summary>
	/// Wind, Straight and WaterWash are applied per frame by HairControl.Update; Cut, CutTD,
	/// Restore, colorChange, textureChange and SpawnXP go through doTouchAction; nope does nothing.
	/// </summary>
	public enum GAMETYPE{nope,Wind,Straight,Cut,CutTD,Restore,colorChange,textureChange,SpawnXP, WaterWash};
	[HideInInspector]
	public static Color myColor;
	[HideInInspector]
	public static Sprite myText;
	
	[HideInInspector]
	public static GameObject effectOnTouch = null;
	[HideInInspector]
	public static GameObject objectOnTouch = null;
	
	public GameObject myParXP=null;
	
	public GameObject myParWater = null;
	
	public GameObject myParHairFall = null;
	[HideInInspector]
	public static GameObject parXP = null;
	[HideInInspector]
	public static GameObject parWater = null;
	[HideInInspector]
	public static GameObject parHairFall = null;
	[HideInInspector]
	public static float StraightRage = 0.5f;//MAIN CHAR WIDTH = 3.7f
	
	
	[HideInInspector]
	public static List<GameObject> allPar;
	public static List<GameObject> allParXP;
	
	[HideInInspector]
	public static AudioClip touchSound;
	[HideInInspector]
	public static AudioSource myAudio;
	
	[HideInInspector]
	public static bool inAction= false;
	public static bool playAniOnTouch = false;
	
	public bool useWinIfParDel=false;
	public bool useWinIfXPDEL=false;
	
	private bool onTouch=false;
	private bool doneTouch=false;
	
	private static Collider2D myCollider;
	
	private AudioClip preSound;
	private bool canUse4XP = false;
	private bool canUseE = false;
	public GameObject winEffect;
	private GAMETYPE preGameType;
	
	public ButtonHairItem[] nextButtons;
	public ButtonHairItem[] nextXPButtons;
	
	private bool touchAllMode=false;
	private bool countinounsTouchMode=false;
	
	// Use this for initialization
	void Start () {
		// The list is static and outlives a scene reload, so leftover particles are destroyed
		// before a fresh list is made.
		if(allPar==null){
			allPar =new List<GameObject>();
		}else{
			foreach(GameObject we in allPar){
				Destroy(we);
			}
			allPar =new List<GameObject>();
		}
		
		allParXP =new List<GameObject>();
		parXP = myParXP;
		parWater = myParWater;
		parHairFall = myParHairFall;
		myAudio = this.audio;
		myCollider = this.collider2D;
		inAction=true;
		mySay = FindObjectOfType(typeof(SoundSay)) as SoundSay;
	}
	SoundSay mySay;
	// Update is called once per frame
	void Update () {
		if(Time.timeScale==0)return;
		if(useWinIfParDel){
			// The check arms only after a particle exists, so an empty list at start is not a win.
			// Once armed, reaching zero spawns winEffect and activates nextButtons a single time,
			// because the flag is then cleared.
			if(!canUseE){
				if(allPar!=null && allPar.Count>0){
					canUseE=true;
				}
			}else{
				if(allPar.Count==0){
					Instantiate(winEffect,Vector3.zero, Quaternion.identity);
					useWinIfParDel=false;
					foreach(ButtonHairItem we in nextButtons){
						we.Active();
					}
				}
			}
		}
		
		if(useWinIfXPDEL){
			if(!canUse4XP){
				if(allParXP!=null && allParXP.Count>0){
					canUse4XP=true;
					Debug.Log(" can use 4 xp");
				}
			}else{
				Debug.Log("num XP:"+allParXP.Count);
				// Destroyed XP particles compare equal to null and are dropped from the list.
				for(int i=0;i<allParXP.Count;i++){
					if(allParXP[i] == null)  allParXP.RemoveAt(i);
						
				}
				if(allParXP.Count==0){
					Instantiate(winEffect,Vector3.zero, Quaternion.identity);
					useWinIfXPDEL=false;
					foreach(ButtonHairItem we in nextXPButtons){
						we.Active();
					}
					// CHECK WIN
				}
			}
		}
		touchTemp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		touchTemp.z=0;
		if(useTouchZone){
			// Outside the zone the touch object is hidden and its animator reset to stage 0, and
			// sound stops. inAction is also turned false, which halts HairControl's per-frame
			// tools.
			if(!this.collider2D.bounds.Contains(touchTemp)){
				if(objectOnTouch!=null){
					objectOnTouch.SetActive(false);
					Animator ani = objectOnTouch.GetComponent<Animator>();
					if(ani!=null)
						ani.SetInteger("stage",0);
				}
				myAudio.Stop();
				inAction=false;
			}else{
				inAction=true;
				touchPosition = touchTemp;
			}
		}else{
			touchPosition = touchTemp;
		}
		
		//RAN XOA XP khi da ra ngoai
		if(allPar!=null && allPar.Count>0){
			
			// At most one null entry is removed per frame, since the loop breaks after the first
			// removal.
			for(int i=0;i<allPar.Count;i++){
				if(allPar[i] == null){
					 allPar.RemoveAt(i);
					break;
				}
			}
		}
		if(!inAction) return;
		
		//sound processing
		if(Input.GetMouseButtonDown(0)){
			if(touchSound!=null){
				myAudio.Play();
			}else{
				if(myAudio.isPlaying) myAudio.Stop();
			}
		}
		if(Input.GetMouseButtonUp(0)){
			if(objectOnTouch!=null)
							objectOnTouch.SetActive(false);
			if(myAudio.isPlaying) myAudio.Stop();
		}
		
		if(Input.GetMouseButton(0)){
			//only active if user touch, remove unneccessary object otherwise
			if(objectOnTouch!=null)	{
				objectOnTouch.SetActive(true);
				objectOnTouch.transform.position=touchPosition;
			}
		}else if(objectOnTouch!=null){
			if(!objectOnTouch.activeSelf){ //DISPLACE BEFORE ON MOUSE DOWN, SO RESET IT
				objectOnTouch.SetActive(false);
				Animator ani = objectOnTouch.GetComponent<Animator>();
				if(ani!=null)
					ani.SetInteger("stage",0);
			}
		}
		
		//handle
		switch(gameType){
		
			// Every case sets countinounsTouchMode true, so the down action repeats on each held
			// frame; only CutTD sets touchAllMode, which acts on every strand under the touch.
			case GAMETYPE.Cut:
				touchAllMode=false; 
				countinounsTouchMode=true;
				doTouchAction();
				break;
			
			case GAMETYPE.CutTD:
				touchAllMode=true; 
				countinounsTouchMode=true;
				doTouchAction();
				break;
				
			case GAMETYPE.Restore:
				touchAllMode=false; 
				countinounsTouchMode=true;
				doTouchAction();
				break;
				
			case GAMETYPE.colorChange:
				touchAllMode=false; 
				countinounsTouchMode=true;
				doTouchAction();
				break;
			case GAMETYPE.textureChange:
				touchAllMode=false; 
				countinounsTouchMode=true;
				doTouchAction();
				break;
			case GAMETYPE.SpawnXP:
				touchAllMode=false; 
				countinounsTouchMode=true;
				doTouchAction();
				break;
		}
	} 
	
	private void doTouchAction(){
		// onTouch stays true from the press frame until the release frame, which selects the down
		// or up action for every frame in between.
		if(Input.GetMouseButtonDown(0)) onTouch=true;
		if(Input.GetMouseButtonUp(0)) onTouch=false;
		if(onTouch){
			onTouchDownAction();
		}else{
			onTouchUpAction();
		}
	}
	
	
	private void onTouchDownAction(){
		// With countinounsTouchMode false this would stop the action after one frame per press.
		if(doneTouch && !countinounsTouchMode) return;
		if(playAniOnTouch){
			Animator ani = objectOnTouch.GetComponent<Animator>();
			if(ani!=null && ani.GetInteger("stage")!=1)
				ani.SetInteger("stage",1);
		}
		doneTouch = false;
		
		// While held, about one frame in fifty starts a voice line if none is playing.
		if(mySay!=null && !mySay.isSay() && UnityEngine.Random.Range(0,50)==0){ mySay.Say();}
		RaycastHit2D[] hits = Physics2D.RaycastAll(touchPosition, new Vector3(0,0,-1),20);
		int leastID=-1;//he so the hien cai la
		int hairID=0;
		HairControl isAHair = null;
		HairControl isAHairAll = null;
		//zbase - xoay,z + mau
		foreach(RaycastHit2D hit in hits){
				// A GUI-tagged hit clears the tool and the touch object and aborts, so touching
				// interface elements does not act on hair.
				if(hit.collider!=null){
					if(hit.collider.tag.Equals("GUI")){
						objectOnTouch = null;
						gameType = GAMETYPE.nope;
						return;
					}
					if(hit.collider.tag.Equals("Hair")){
						if(touchAllMode){
							
							isAHairAll = hit.collider.gameObject.GetComponent<HairControl>();
							isAHairAll.doMouseDownAction();
							isAHairAll.setID();
							
						}else{
							isAHairAll = hit.collider.gameObject.GetComponent<HairControl>();
							hairID = isAHairAll.getID();
							// Keeps the strand with the lowest getID count, and ties go to the
							// later hit. For example, IDs 2, 0, 0 select the third strand.
							if(leastID==-1){
								leastID=hairID;
							}
							if(hairID<=leastID){ 
								leastID=hairID;
								isAHair=isAHairAll;
							}
						}
					}
				}
		}
		
		if(!touchAllMode && isAHair!=null){
			isAHair.doMouseDownAction();
			// Raising the count makes the next frame prefer a less-used strand under the same
			// point.
			isAHair.setID();
		}
		
		//ACTIVE SOME GOODIES
		if(effectOnTouch!=null){
			
			// Spawned on every held frame while the tool is active, not once per press.
			Instantiate(effectOnTouch,touchPosition,Quaternion.identity); 
		}
	
		doneTouch = true;
	
	}
	
	private void onTouchUpAction(){
		//END ANI
		if(objectOnTouch!=null){
			// On release the touch object is hidden and its animator returned to stage 0.
			objectOnTouch.SetActive(false);
			Animator ani = objectOnTouch.GetComponent<Animator>();
			if(ani!=null)
				ani.SetInteger("stage",0);
		}
		doneTouch = false;
	}
	
	void ButtonEvent(GameObject GameButton)
	{
	}
	
	/// <summary>
	/// Destroys every tracked particle and starts a new list; allParXP keeps its entries.
	/// </summary>
	public static void KillAllPar(){
		foreach(GameObject we in allPar){
			Destroy(we);
		}
		allPar =new List<GameObject>();
	}	
	
	static Vector3 touchTemp;
}
