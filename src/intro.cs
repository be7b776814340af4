using UnityEngine;

public class intro : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Needs an AudioSource on this object. The clip starts 1.5 s after Start.
        GetComponent<AudioSource>().PlayDelayed(1.5f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
