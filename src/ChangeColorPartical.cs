/*
 * Each frame copies the shared HairMakerManager.myColor into this particle system's start colour.
 */
using UnityEngine;

public class ChangeColorPartical : MonoBehaviour {
	
	private ParticleSystem myPar;
	
	void Start () {
		myPar = GetComponent<ParticleSystem>();
	}
	
	void Update () {
		myPar.startColor = HairMakerManager.myColor;
	}
}
