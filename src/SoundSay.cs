/*
 * Character speech helper. `Say` plays a random clip and holds animator stage 1 for the clip's
 * length, ignoring further calls until `aniBack` clears the flag. `DoSay01` steps through
 * `saySprites`, and `DoSay00` restores the sprite captured at start.
 */
using UnityEngine;

public class SoundSay : MonoBehaviour {
	public int SayStageValue = 1;
	public AudioClip[] sayThings;
	public Sprite[] saySprites;
	Animator myAni;
	float length2Back;
	bool isPlay;
    SpriteRenderer mySR;
    int index;
    Sprite startS;

	// Use this for initialization
	void Start () {
		myAni = GetComponent<Animator>();
        mySR = GetComponent<SpriteRenderer>();
        // Starts at -1 so the first `DoSay01` shows entry 0.
        index = -1;
        startS = mySR.sprite;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void Say(){
		if (isPlay){
			return;
		}
		isPlay = true;
		audio.clip = sayThings[Random.Range(0, sayThings.Length)];
		audio.Play();
		length2Back = audio.clip.length;
		myAni.SetInteger("stage", 1);
		Invoke("aniBack", length2Back);
	}
    public void DoSay01()
    {
        index++;
        // Wraps after the last sprite; with 3 sprites, calls show 0, 1, 2, 0.
        if (index > saySprites.Length - 1)
        {
            index = 0;
        }
        mySR.sprite = saySprites[index];
    }
    public void DoSay00()
    {
        mySR.sprite = startS;
    }
	public bool isSay() {
		return isPlay;
	}
	
	public void Smile() {
		if (isPlay) {
			return;
		}
		
	}
	
	void aniBack(){
		isPlay = false;
		myAni.SetInteger("stage", 0);
	}
}
