using UnityEngine;

public class PlaySoundOnClick : MonoBehaviour {
	public AudioClip sound;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// The clip plays at the object's position and needs no AudioSource on this object.
	/// </summary>
	void OnMouseDown(){
		AudioSource.PlayClipAtPoint(sound, transform.position);
	}
}
