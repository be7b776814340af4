/*
 * Counts finished dust steps that reach it through OnShow. Once numOfDust of them have arrived, it
 * activates myO and tweens it to newPos. onE then gives myO's reached local position to its Drag
 * as the start point.
 */
using UnityEngine;

public class checkClearnDoneNNext : MonoBehaviour {

    private int numOfCleared;
    public int numOfDust = 1;
    private bool isshow;
    public Transform newPos;
    private ClearDust[] myClearns;
    public GameObject myO;
	// Use this for initialization
	void Start () {
        isshow = false;
	}
	
	// Update is called once per frame
	void Update () {
        if(isshow)
        {
            return;
        }

	}

    public void OnShow()
    {
        if (isshow)
        {
            return;
        }
        numOfCleared++;
        // With numOfDust 3, the first two calls only count, and the third reveals and moves myO.
        if(numOfCleared < numOfDust)
        {
            return;
        }
        myO.SetActive(true);
        // newPos is passed as a Transform, so iTween moves to that transform's position; onE runs
        // on this object when the move ends.
        iTween.MoveTo(myO, iTween.Hash("position", newPos,
                                                "time", 1,
                                                "oncomplete", "onE",
                                                "oncompletetarget", gameObject));
    }
    void onE()
    {
        Drag drag = myO.GetComponent<Drag>();
        if(drag != null)
        {
            drag.setStartPoint(myO.transform.localPosition);
        }
    }

    private bool isClearnDone()
    {
        foreach (ClearDust cd in myClearns)
        {
            if (cd != null)
            {
                return false;
            }
        }
        return true;
    }

    void OnDisable()
    {
    }
}
