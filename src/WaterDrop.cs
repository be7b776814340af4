using UnityEngine;

public class WaterDrop : MonoBehaviour {

    public GameObject _thing;

    public AudioClip SoundWater;
    public float timeToMakeThing = 2f;
	// Use this for initialization
	void Start () 
    {
        // The interval is read once here, so later changes to timeToMakeThing don't alter the
        // repeat.
        InvokeRepeating("Makething", 0.1f, timeToMakeThing);
	}
	
	// Update is called once per frame
	void Update () 
    {
	    
	}

    public int MaybeHave = 2;
    void Makething()
    {
        // Checks the parent's own active flag when there is a parent, otherwise this object's own
        // flag.
        if (transform.parent != null)
        {
            if (!transform.parent.gameObject.activeSelf)
            {
                return;
            }
        }
        else
        {
            if(!gameObject.activeSelf)
            {
                return;
            }
        }

        // The integer Range excludes its upper bound: with MaybeHave 2 it returns 0 or 1, so about
        // half the ticks spawn.
        if (Random.Range(0, MaybeHave) == 0)
        {
            if (renderer.enabled && gameObject.activeSelf)
            {
                // Spreads each spawn up to 0.2 units from the centre in x and y.
                Vector3 offset = new Vector3(Random.Range(-0.2f, 0.2f), Random.Range(-0.2f, 0.2f), 0);

                GameObject thing = (GameObject)Instantiate(_thing, transform.position + offset, _thing.transform.rotation);

                // Clones are kept out of the hierarchy view.
                thing.hideFlags = HideFlags.HideInHierarchy;
            }
        }
        


        
    }

}
