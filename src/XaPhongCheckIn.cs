using UnityEngine;

/// <summary>
/// A spawned bit that stays only while inside its parent's collider, plays a shared sound, and
/// fades out on contact with Water.
/// </summary>
public class XaPhongCheckIn : MonoBehaviour {

    private bool isDone;

    public AudioClip mySound;
    /// <summary>
    /// Static, so across all instances only one copy of the clip plays at a time: the game time at
    /// which the copy playing ends, whether or not the bit that started it is still there.
    /// </summary>
    private static float soundEndTime = 0;

	// Use this for initialization
	void Start () 
    {
        // Destroy is deferred to the end of the frame, so the sound logic below still runs for a
        // discarded bit.
        if (transform.parent != null)
        {
            if (!collider2D.bounds.Intersects(transform.parent.collider2D.bounds))
            {

                
                Destroy(gameObject);
            }
        }
        else
        {
            Destroy(gameObject);
        }


        if(Time.time >= soundEndTime)
        {
            if (mySound != null)
            {
                AudioSource.PlayClipAtPoint(mySound, Vector3.zero);
                soundEndTime = Time.time + mySound.length;
            }
        }
        
        
	}

    public void Kill()
    {
        InvokeRepeating("Killer", 0.1f, 0.1f);
    }
	
	// Update is called once per frame
	void Update () 
    {
	    // Exists only in the "Play1" scene.
	    if(Application.loadedLevelName != "Play1")
        {
            Destroy(gameObject);
        }
	}

    void OnTriggerStay2D(Collider2D other)
    {
        if(isDone)
        {
            return;
        }

        if(other.tag == "Water")
        {
            // Guards against starting a second repeating fade.
            isDone = true;
            InvokeRepeating("Killer", 0.5f, 0.5f);
        }
    }

    /// <summary>
    /// Lowers the start alpha by 0.2 per tick. From alpha 1 that takes about six ticks, about 3 s
    /// at the 0.5 s rate.
    /// </summary>
    void Killer()
    {
        Color cl = particleSystem.startColor;
        cl.a -= 0.2f;

        if(cl.a < 0)
        {
            Destroy(gameObject);
        }

        particleSystem.startColor = cl;
    }

}
