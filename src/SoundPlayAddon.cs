/*
 * Plays a sound chosen by `mode`: this object's own clip, or the good or bad sound from
 * `GameManager`. It can play on start, on first click, or on destroy, and can drive an animator
 * while the sound lasts. `play` delays the work by `delayTime` through `Invoke`, and `doAction`
 * does the playing.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
[AddComponentMenu("SoundPlugin/SoundPlayAddon")]
public class SoundPlayAddon : MonoBehaviour
{
    [Header("Control")]
    public PLAYMODE mode  = PLAYMODE. MYSOUND;
    public bool playOnStart = true;
    public float delayTime = 0f;
    public bool play1Time = false;
    /// <summary>
    /// Static, so it is shared by all instances and lasts for the whole run. Once any `play1Time`
    /// instance plays, every `play1Time` instance is blocked.
    /// </summary>
    static bool isPlay = false;
    public bool playOnDel = false;
    public bool playIfNoChild = false;
    public bool playOnTouch = false;
    [Header("Animation")]
    public bool makeAnimation = false;
    public Animator ani2Control;
    private float length2Back = 0f;
    // Use this for initialization
    void Start()
    {
        if (playOnStart)
        {
            play();
        }

    }
    void OnMouseDown() {
        if (playOnTouch)
        {
            play();
            // Cleared so only the first click plays.
            playOnTouch = false;
        }
    }
    void OnDestroy()
    {

        if (playOnDel)
        {
            // Called directly, not through the delayed `Invoke` in `play`.
            doAction();
        }
    }
    public void play()
    {
        Debug.Log("play");
        Invoke("doAction", delayTime);
        
        
    }

    void doAction()
    {
        Debug.Log("do play");
        if (play1Time)
        {
            if (isPlay)
            {
                return;
            }
        }

        switch (mode){
            case PLAYMODE.MYSOUND:
                if (audio != null)
                {
                    Debug.Log("play my sound" + audio.clip.length);
                    length2Back = audio.clip.length;
                    audio.Play();
                }
                break;
            case PLAYMODE.GOOD:
                Debug.Log("play sound good");
                GameManager.PlayGood();
                // For `GOOD` and `BAD`, the animation hold time comes from `GameManager`. If the
                // own-clip case finds no `audio`, the previous value, initially 0, is kept.
                length2Back = GameManager.getSoundLength();
                break;
            case PLAYMODE.BAD:
                Debug.Log("play sound bad");
                GameManager.PlayBad();
                length2Back = GameManager.getSoundLength();
                break;
           
            default:
                break;
        }
        if (play1Time)
        {
            isPlay = true;
        }

        if (makeAnimation)
        {
            // Stage 1 is held for `length2Back` seconds, after which `aniBack` resets it to 0.
            ani2Control.SetInteger("stage", 1);
            Invoke("aniBack", length2Back);
        }
    }
    void aniBack()
    {
        ani2Control.SetInteger("stage", 0);
    }
    // Update is called once per frame
    void Update()
    {
      
    }
    public enum PLAYMODE
    {
        MYSOUND,
        GOOD,
        BAD
    }
}
