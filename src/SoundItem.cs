/*
 * Plays this object's `AudioSource` while the object sits away from its start position. With
 * `justSoundOnRun`, it plays only while the object also moved since the previous frame. The clip
 * is stopped on start and whenever the condition fails.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class SoundItem : MonoBehaviour
{
    public bool playOnMove = true;
    Vector3 startPos;
    Vector3 prePos;
    public bool justSoundOnRun = true;
	// Use this for initialization
	void Start () {
        if (audio != null)
        {
            audio.Stop();
        }
        startPos = transform.localPosition;
	}
	
	// Update is called once per frame
	void Update () {
        if (playOnMove)
        {
            if (justSoundOnRun)
            {
                // `startPos` is compared in local space, while `prePos` is compared in world
                // space.
                if (transform.localPosition != startPos && Vector3.Distance(prePos,transform.position) > 0f)
                {
                    PlaySound();
                }else{
                    StopSound();
                }
            }
            else
            {
                if (transform.localPosition != startPos)
                {
                    PlaySound();
                }
                else
                {
                    StopSound();
                }
            }
            // Updated only while `playOnMove` is set, and it stays at zero until the first such
            // frame.
            prePos = transform.position;
        }
	}
    void OnTriggerEnter2D() { }
    void PlaySound() {
        // The `isPlaying` checks keep a clip from restarting every frame while the condition
        // holds.
        if (!audio.isPlaying)
        {
            audio.Play();
        }
    }
    void StopSound()
    {
        if (audio.isPlaying)
        {
            audio.Stop();
        }
    }
}
