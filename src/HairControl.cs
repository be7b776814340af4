/*
 * Per-strand hair behavior. Start tags the object "Hair" and gives it a trigger BoxCollider2D so
 * the manager's raycasts can find it. Update eases a stretched strand back to its stored height.
 * While the mouse is held and the manager is in action, Update also applies Wind, Straight or
 * WaterWash, depending on the distance from HairMakerManager.touchPosition. Cut, Restore, SpawnXP
 * and the color and texture changes arrive through doMouseDownAction, which the manager calls on
 * strands it picks with getID and setID.
 */
using UnityEngine;

public class HairControl : MonoBehaviour {
	/// <summary>
	/// With 3, winX flips between 0 and 20 degrees on every third Wind call, giving the strand a
	/// flutter.
	/// </summary>
	private static int WindUpdateRage=3;//skip position of wind to save performance
	
	private SpriteRenderer mySpriteRenderer;
	private float myScale=1;
	private float startH; 
	private int stepChange = WindUpdateRage;
	
	private int stepChangeScale=0;
	private float scaleTemp;
	private float winX;
	
	[HideInInspector]
	 public int ID=0;
	[HideInInspector]
	 public HairMakerManager.GAMETYPE preType=HairMakerManager.GAMETYPE.nope;
	 /// <summary>
	 /// Counts how many times this strand was acted on under the current tool, and resets to 0 when
	 /// the tool changes. Because the manager prefers the lowest count among overlapping strands,
	 /// repeated touches spread across layers.
	 /// </summary>
	 public int getID(){
		if(preType!=HairMakerManager.gameType){
			preType=HairMakerManager.gameType;
			ID = 0;
		}
		return ID;
	}
	public void setID(){
		ID++;
	}
	
	private Vector3 preTouch;
	// Use this for initialization
	void Start () {
		gameObject.tag="Hair";
		gameObject.AddComponent("BoxCollider2D");
		collider2D.isTrigger=true;
		mySpriteRenderer = GetComponent<SpriteRenderer>();
		// Unscaled sprite height, which Cut uses to turn a world distance into a y scale.
		startH = mySpriteRenderer.sprite.bounds.size.y;
		myScale = transform.localScale.y;
		preTouch = HairMakerManager.touchPosition;
	}
	// Update is called once per frame
	void Update () {
		//PHUC HOI TAO
		if(transform.localScale.y>myScale){
			Vector3 endScale = new Vector3(1,myScale,1);
			transform.localScale = Vector3.Lerp(transform.localScale,endScale,0.1f);
		}
		if(!Input.GetMouseButton(0)) return;
		if(!HairMakerManager.inAction) return;
		switch(HairMakerManager.gameType){
			case HairMakerManager.GAMETYPE.Wind:
				Wind();
				break;
			case HairMakerManager.GAMETYPE.Straight:
				// Both tests can pass in one frame; Straight then sets the same scale and rotation
				// twice.
				if(Vector3.Distance(HairMakerManager.touchPosition,this.collider2D.bounds.center)<HairMakerManager.StraightRage){
					Straight();
				}
				if(Vector3.Distance(HairMakerManager.touchPosition,transform.position)<HairMakerManager.StraightRage){
					Straight();
				}
				break;
			case HairMakerManager.GAMETYPE.WaterWash:
				if(Vector3.Distance(HairMakerManager.touchPosition,transform.position)<2f){
					WaterWash();
				}
				break;
		}
	}
	
	private void Wind(){
		if(!HairMakerManager.inAction) return;
		if(Camera.main.ScreenToWorldPoint(Input.mousePosition).y<-1.5f) return;
		Vector3 direct = (HairMakerManager.touchPosition)-transform.position;
		direct.Normalize();
		// Angle toward the touch in degrees; a touch straight above the strand gives 90.
		float rotate = Mathf.Atan2(direct.y,direct.x)*Mathf.Rad2Deg;
		
		stepChange--;
		if(stepChange<=0){
			stepChange = WindUpdateRage;
			if(winX == 0){
				winX = 20f;
			}else{
				winX = 0f;
			}
		}
		
		transform.rotation = Quaternion.Euler(winX,0,rotate);
		 
		
		
	}
	private void Straight(){
		if(!HairMakerManager.inAction) return;
		if(Camera.main.ScreenToWorldPoint(Input.mousePosition).y<-1.5f) return;
		Vector3 direct = (HairMakerManager.touchPosition)-transform.position;
		direct.Normalize();
		float rotate = Mathf.Atan2(direct.y,direct.x)*Mathf.Rad2Deg;
		transform.localScale = new Vector3(1,myScale+0.1f,1);
		// The Z rotation is the touch angle plus 90, so a touch directly to the right (0) gives
		// 90.
		transform.rotation = Quaternion.Euler(0f,0f,rotate+90);
		
		
	}
	
	private void Cut(){
		Vector3 direct = (Camera.main.ScreenToWorldPoint(Input.mousePosition))-transform.position;
		Debug.Log("CUT:"+direct);
		// Planar distance from the pivot to the cursor, divided by startH, becomes the new y
		// scale. For example, a distance of 1.5 with startH 3 gives 0.5. Cut never lengthens a
		// strand and clamps it at 0.1.
		float newScale = Mathf.Sqrt(Mathf.Pow(direct.x,2)+Mathf.Pow(direct.y,2));
		
		float newHV = newScale/startH; 
		if(newHV<myScale){
			myScale = newHV;
			if(myScale<0.1f){
				myScale = 0.1f;
			}
			transform.localScale = new Vector3(1,myScale,1);
		}
		// Clippings fall unless the strand is at its minimum, sized by 1-myScale, so a strand cut
		// to 0.3 sheds particles at 70% of the prefab size.
		if(myScale>0.1f){
			GameObject par = (GameObject)Instantiate( HairMakerManager.parHairFall,
					                                 HairMakerManager.touchPosition,
					                                 Quaternion.identity);
			ParticleSystem ps = par.GetComponent<ParticleSystem>();
			ps.startColor = mySpriteRenderer.color;
			ps.startSize = ps.startSize * (1-myScale);
			//HAIR FALL RA
		}
	}
	private void Restore(){
		Debug.Log("Restore");
		// Skipped while the strand is stretched above 1; otherwise it grows by 0.1 per call,
		// capped at 1, and tweens there over one second.
		if(transform.localScale.y>1) return;
		myScale +=0.1f;
		if(myScale>=1)myScale = 1;
		iTween.ScaleTo(this.gameObject,new Vector3(1,myScale,1),1f);
	} 
	private void WaterWash(){
		// The 200 limit is shared by all strands through allPar. About one call in twenty adds a
		// drop at a random point within the collider bounds, parented to this strand.
		if(HairMakerManager.allPar.Count>=200) return;
		transform.rotation=Quaternion.identity;
		float w = this.collider2D.bounds.size.x/2;
		float h = this.collider2D.bounds.size.y/2;
		if(HairMakerManager.allPar.Count<200 && UnityEngine.Random.Range(0,20)==0){
			GameObject partGO = (GameObject)Instantiate(HairMakerManager.parWater,this.collider2D.bounds.center
			                           +new Vector3(UnityEngine.Random.Range(-w,w),
			                                       UnityEngine.Random.Range(-h,h),0),Quaternion.identity);
			partGO.transform.parent=this.transform;
			HairMakerManager.allPar.Add(partGO);
		}
	} 
	
	private void ChangeColor(Color myColor){
		Debug.Log("Change COLOR:"+myColor);
		mySpriteRenderer.color = myColor;
		
	}
	private void ChangeTexture(Sprite myS){
		mySpriteRenderer.sprite = myS;
		// The collider is rebuilt so its box fits the new sprite's size.
		Destroy(collider2D);
		gameObject.AddComponent<BoxCollider2D>().isTrigger=true;
	}
	private void SpawnPartical(GameObject par, bool addToXP){
		// Particles are tracked in allPar for the cap; with addToXP they also go into allParXP,
		// which the manager watches for the XP win condition.
		if(HairMakerManager.allPar.Count < 200){
			GameObject partXPGO = ( GameObject)Instantiate(par,
			                           HairMakerManager.touchPosition,Quaternion.identity);
			HairMakerManager.allPar.Add(partXPGO);
			if(addToXP) HairMakerManager.allParXP.Add(partXPGO);
			partXPGO.transform.parent=this.transform;
			
		}
	}
	
	public void doMouseDownAction(){
		// Cut and CutTD run the same Cut; they differ only in whether the manager calls every
		// strand under the touch or just one.
		switch(HairMakerManager.gameType){
			case HairMakerManager.GAMETYPE.Cut:
				
				Cut();
				break;
			case HairMakerManager.GAMETYPE.CutTD:
				Cut();
				break;
			case HairMakerManager.GAMETYPE.Restore:
				Restore();
				break;
			case HairMakerManager.GAMETYPE.SpawnXP:
				SpawnPartical(HairMakerManager.parXP,true);
				break;
			case HairMakerManager.GAMETYPE.colorChange:
				ChangeColor(HairMakerManager.myColor);
				break;
			case HairMakerManager.GAMETYPE.textureChange:
				ChangeTexture(HairMakerManager.myText);
				break;
		}
		
	}
	
}
