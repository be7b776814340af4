/*
 * Spawns three copies of hairSample here at start. Each copy is scaled to a fifth of (1, myScale),
 * tweened 2 to 2.2 units down and up to 1 unit sideways while spinning, and destroyed after one
 * second, before its two-second tweens end.
 */
using UnityEngine;
using System.Collections.Generic;

public class HairFall : MonoBehaviour {
	public GameObject hairSample;
	public float myScale;
	// Use this for initialization
	List<GameObject> hairs;
	void Start () {
		hairs = new List<GameObject>();
		for(int i=0;i<3;i++){
			GameObject hair = (GameObject)Instantiate(hairSample,this.transform.position,Quaternion.identity);
			perHair(hair);
			hairs.Add(hair);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	private void perHair(GameObject hair){
		hair.transform.localScale=new Vector3(1,myScale,1)*0.2f;
		iTween.MoveTo(hair,this.transform.position+new Vector3(Random.Range(-1f,1f),Random.Range(-2f,-2.2f),0),2f);
		
		iTween.RotateTo(hair,new Vector3(0,0,Random.Range(100,500)),2f);
		Destroy(hair,1f);
	}
	
}
