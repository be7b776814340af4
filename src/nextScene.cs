/*
 * Loads the scene named nameLever after a short display. Start does this at once when autoPlay is
 * set; otherwise a click or OnClick starts it. LoadLever waits DelayTime, pulses the scale, waits
 * one more second, and destroys every object tagged "par" and each entry of thing2Destroy. It then
 * loads through GameManager.LoadLevel or Application.LoadLevel, depending on useLoad.
 */
using UnityEngine;
using System.Collections;

public class nextScene : MonoBehaviour {

    public string nameLever;

    public bool autoPlay = true;

    public AudioClip soundOnClick;

    public bool useLoad;

    public float DelayTime;

    public GameObject[] thing2Destroy;

	// Use this for initialization
	void Start () 
    {
        if (nameLever != null && autoPlay)
        {
            if(soundOnClick != null)
            {
                AudioSource.PlayClipAtPoint(soundOnClick, transform.position);
            }
            
            StartCoroutine(LoadLever());
        }
        else
        {

        }
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    void OnMouseDown()
    {
        // Clears the shared HairMakerManager state before leaving, so no held object or game type
        // carries into the next scene.
        HairMakerManager.objectOnTouch = null;
        HairMakerManager.gameType = HairMakerManager.GAMETYPE.nope;
        
        if (nameLever != null)
        {
            if (soundOnClick != null)
            {
                AudioSource.PlayClipAtPoint(soundOnClick, transform.position);
            }

            SpriteRenderer sr = GetComponent<SpriteRenderer>();
            // Lifts this button and its sprite children 10 sorting places so it draws above its
            // neighbours during the pulse; this object itself needs a SpriteRenderer.
            sr.sortingOrder += 10;

            foreach (Transform t in transform)
            {
                SpriteRenderer tmp = t.GetComponent<SpriteRenderer>();
                if (tmp != null)
                {
                    tmp.sortingOrder += 10;
                }
            }

            StartCoroutine(LoadLever());
        }
        else
        {
            Debug.Log("NO NAME LEVER");
        }
    }
    /// <summary>
    /// Public entry for UI events, running the same path as a mouse click.
    /// </summary>
    public void OnClick()
    {
        Debug.Log("On Click");
        OnMouseDown();
    }

    public void TestClick()
    {
        Debug.Log("You're test");
    }

    IEnumerator LoadLever()
    {
        yield return new WaitForSeconds(DelayTime);
        // Pulses between the current scale and 1.2 with pingPong until the scene changes.
        iTween.ScaleTo(gameObject, iTween.Hash("scale", Vector3.one * 1.2f, "time", 1, "looptype", iTween.LoopType.pingPong));
        // The total wait before loading is DelayTime plus one second; for example, 0.5 gives 1.5
        // seconds.
        yield return new WaitForSeconds(1f);
        GameObject[] pars = GameObject.FindGameObjectsWithTag("par");
        foreach (GameObject g in pars)
        {
            Destroy(g);
        }

        foreach (GameObject g in thing2Destroy)
        {
            Destroy(g);
        }

        if (useLoad)
        {
            GameManager.LoadLevel(nameLever);
        }
        else
        {
            Application.LoadLevel(nameLever);
        }
    }

}
