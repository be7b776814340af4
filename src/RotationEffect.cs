/*
 * Rotates this object to targetRotation with iTween, at Start, on click, or both, using the set
 * time, delay, loop type and easing.
 */
using UnityEngine;

public class RotationEffect : MonoBehaviour {

    public bool playOnStart = true;
    public bool playOnClick;

    private Vector3 startRotaion;
    public Vector3 targetRotation;


    public float time;
    public float delay;

    public iTween.LoopType loopType;
    public iTween.EaseType easetype;
	// Use this for initialization
	void Start () 
    {

        if (playOnStart)
        {
            doAction();
        }
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    void OnMouseDown()
    {
        if (playOnClick)
        {
            doAction();
        }
    }

    void doAction()
    {
        // targetRotation is an absolute set of Euler angles, not an amount to add, so replaying a
        // finished non-looping tween turns nothing further.
        iTween.RotateTo(gameObject, iTween.Hash("rotation", targetRotation,
                                        "time", time,
                                        "delay", delay,
                                        "looptype", loopType,
                                        "easetype", easetype));

    }

}
