/*
 * Turns a hidden object on once a collider with the tag StopTargetTag has stayed inside this
 * trigger long enough, and shows a hint while this object has left its start and the task is
 * unfinished. Start hides myActiveThing and myHint and records both start positions. Update
 * switches the hint on or off. OnTriggerStay2D counts down, then hides and clears
 * HairMakerManager.objectOnTouch, drops myActiveThing into place and sets isDone, which stops any
 * further counting.
 */
using UnityEngine;

public class BinhXit : MonoBehaviour {

    public GameObject myActiveThing;
    private bool isDone;

    private Vector3 startPos;

    public string StopTargetTag = "ABC";

    public GameObject myHint;

    /// <summary>
    /// Counts matching trigger-stay calls: starting at 100, it falls below zero on the 101st call,
    /// and nothing resets it.
    /// </summary>
    private int time = 100;
    /// <summary>
    /// Start position of this object; the hint only reacts once the object has moved away from it.
    /// </summary>
    private Vector3 startPosTemp;
	// Use this for initialization
	void Start () 
    {
        isDone = false;
        myActiveThing.SetActive(false);

        startPos = myActiveThing.transform.position;
        myHint.SetActive(false);

        startPosTemp = transform.position;
	}
	
	// Update is called once per frame
	void Update () 
    {
        // Exact vector comparison, so any movement enables this branch; if the object returns
        // exactly to its start, the hint keeps its last state.
        if(transform.position != startPosTemp)
        {
            if (!isDone)
            {
                myHint.SetActive(true);
            }
            else
            {
                myHint.SetActive(false);
            }
        }
        
	}

    void OnTriggerStay2D(Collider2D other)
    {


        if (StopTargetTag != null)
        {
            if (!isDone)
            {
                if (other.tag.Equals(StopTargetTag))
                {
                    time--;
                    if (time < 0)
                    {

                        // Expects HairMakerManager.objectOnTouch to hold an object at this point,
                        // since it is used without a null check.
                        HairMakerManager.objectOnTouch.SetActive(false);
                        HairMakerManager.objectOnTouch = null;
                        myActiveThing.SetActive(true);
                        // The position is reset first so the tween below always ends at the
                        // recorded start.
                        myActiveThing.transform.position = startPos;

                        // MoveFrom places the object 2 units above its start, then brings it down
                        // to the start over one second.
                        iTween.MoveFrom(myActiveThing, myActiveThing.transform.position + new Vector3(0, 2, 0), 1);

                        isDone = true;
                        myHint.SetActive(false); 
                    }
                }
            }
        }
    }

    void OnDisable()
    {
        if (myHint != null)
        {
            myHint.SetActive(false);
        }


        
    }

    void OnEnable()
    {
        if (myHint != null)
        {
            // A finished task keeps its hint hidden when this object is enabled again.
            if (!isDone)
            {
                myHint.SetActive(true);
            }
            
        }



    }
}
