/*
 * Sound toggle button. It starts the `GameManager` music if it isn't playing, and restores the
 * saved on/off state from `PlayerPrefs`. Each click flips master volume between 1 and 0 and saves
 * the choice.
 */
using UnityEngine;

public class SoundButtonScript : MonoBehaviour
{
    const int SOUND_ON = 0;
    const int SOUND_OFF = 1;
    GameManager _gm;
    public Sprite[] next;
    SpriteRenderer render;
	// Use this for initialization
	void Start () {
        _gm = FindObjectOfType<GameManager>();
        if (_gm != null && !_gm.audio.isPlaying)
        {
            _gm.audio.enabled = true;
            _gm.audio.Play();
        }
        render = GetComponent<SpriteRenderer>();

        // `GetInt` returns 0 for a missing key, which equals `SOUND_ON`, so the first run starts
        // with sound on.
        int soundState = PlayerPrefs.GetInt("Sound");
        if (soundState == SOUND_ON)
        {
            TurnOnSound();
        }
        else {
            TurnOffSound();
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnMouseDown()
    {
        // The shown sprite is the state: `next[0]` means on, so a click while it shows turns sound
        // off.
        if (render.sprite.Equals(next[0]))
        {
            TurnOffSound();
        }
        else {
            TurnOnSound();
        }
    }

   void TurnOnSound()
    {
        PlayerPrefs.SetInt("Sound", SOUND_ON);

        render.sprite = next[0];
        // `AudioListener.volume` is global, so this mutes or unmutes every sound in the game.
        AudioListener.volume = 1;
    }
   void TurnOffSound()
   {
       PlayerPrefs.SetInt("Sound", SOUND_OFF);

       render.sprite = next[1];
       AudioListener.volume = 0;
   }
}
