/*
 * While this trigger overlaps a collider tagged targetTab and has moved since the last such
 * contact, it spawns thing2MakePrefab at its position and parents it to the touched object. An
 * inactive checker pauses spawning. With useLimit, spawning stops once there are more than myLimit
 * live spawns, and parWin is shown once. Spawns can also be added to HairMakerManager.allParXP,
 * and the attached audio plays when it is idle.
 */
using UnityEngine;
using System.Collections.Generic;

public class makeWhenTouchTag : MonoBehaviour {

    public GameObject thing2MakePrefab;
    public GameObject checker;

    public string targetTab = "Hair";

    public AudioClip soundSlap;

    private Vector3 PrePos;

    public bool useLimit;
    public int myLimit = 100;

    public bool addToHairManager;
    private List<GameObject> myLimitChecker;

    public GameObject parWin;
    private bool isWin;

	// Use this for initialization
	void Start () 
    {
        myLimitChecker = new List<GameObject>();
	}
	
	// Update is called once per frame
	void Update () 
    {
        if(useLimit)
        {
            // Walks backwards so removals don't shift unvisited entries; destroyed spawns compare
            // equal to null, so they free up room under the limit.
            for (int i = myLimitChecker.Count - 1; i >= 0; i--)
            {
                if (myLimitChecker[i] == null)
                {
                    myLimitChecker.RemoveAt(i);
                }
                
            }
        }

        
	}

    void OnTriggerStay2D(Collider2D other)
    {



        // An unassigned checker never pauses spawning.
        if (checker != null)
        {
            if (checker.activeSelf == false)
            {
                return;
            }
        }





        
        // The comparison is strictly greater: with myLimit 100, spawning continues at a count of
        // 100, so up to 101 live spawns exist before it stops.
        if (useLimit && myLimitChecker.Count > myLimit)
        {
            if(parWin != null)
            {
                if(!isWin)
                {
                    Instantiate(parWin, transform.position, Quaternion.identity);
                    isWin = true;
                }
            }
            return;
        }
















        if (other.tag == targetTab)
        {
            // Spawns only after moving, so standing still adds nothing; PrePos starts at zero, so
            // a first contact at the origin spawns nothing.
            if (Vector3.Distance(transform.position, PrePos) > 0)
            {
                GameObject temp_Hair = (GameObject)Instantiate(thing2MakePrefab, transform.position, Quaternion.identity);

                myLimitChecker.Add(temp_Hair);

                if (addToHairManager)
                {
                    HairMakerManager.allParXP.Add(temp_Hair);
                }

                if (audio != null)
                {
                    if (!audio.isPlaying)
                    {
                        audio.Play();
                    }
                }
                // Parenting makes each spawn follow the touched object.
                temp_Hair.transform.parent = other.transform;
            }


            // Updated only on matching contacts, so movement over other colliders doesn't count.
            PrePos = transform.position;
        }
    }

    
}
