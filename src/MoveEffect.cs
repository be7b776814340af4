/*
 * Tweens this object from a start point to an end point. Each point is either a Transform's
 * position or an offset from where the object was placed. Awake works out both points from the
 * placed position, moves the object to the start and stores the end. doAction runs the iTween move
 * at Start, on click, or both. onC then gives a Drag component the reached local position as its
 * new start point.
 */
using UnityEngine;

public class MoveEffect : MonoBehaviour
{
    public enum STARTPOSTIONMODE
    {
        USEOFFSETPOS = 0,
        USEDIRECTPOS = 1
    }
    public bool playOnStart = true;
    public bool playOnClick;

    private Vector3 endP;

    public STARTPOSTIONMODE StartMode;
    public STARTPOSTIONMODE EndMode;
    public Transform startPoint;
    public Vector3 startOffsetPos;

    public Transform endPoint;
    public Vector3 endOffsetPos;

    public iTween.LoopType looptype;
    public iTween.EaseType easetype;

    public float time;
    public float delay;
    void Awake()
    {
        // Captured before any move, so both offsets refer to the placed spot; for example, placed
        // at (1,0,0) with startOffsetPos (0,3,0), the object starts at (1,3,0).
        Vector3 placedPos = transform.position;

        if(StartMode == STARTPOSTIONMODE.USEDIRECTPOS)
        {
            // USEDIRECTPOS needs startPoint assigned; endPoint below likewise.
            transform.position = startPoint.position;
        }
        if(StartMode == STARTPOSTIONMODE.USEOFFSETPOS)
        {
            transform.position = placedPos + startOffsetPos;
        }

        if(EndMode == STARTPOSTIONMODE.USEDIRECTPOS)
        {
            endP = endPoint.position;
        }
        if(EndMode == STARTPOSTIONMODE.USEOFFSETPOS)
        {
            endP = placedPos + endOffsetPos;
        }
        
        
    }
    void Start()
    {
        

        

        if (playOnStart)
        {
            doAction();
        }

        
        
    }

    void onC()
    {
        Drag drag = GetComponent<Drag>();
        if (drag != null)
        {
            // Uses the local position, so dragging starts from where the tween left the object.
            drag.setStartPoint(transform.localPosition);
        }
    }
    
	// Update is called once per frame
	void Update ()
    {
	
	}

    void OnMouseDown()
    {
        if(playOnClick)
        {
            doAction();
        }
        
    }

    void doAction()
    {
        // No oncompletetarget is given, so iTween calls onC on this object when the move ends.
        iTween.MoveTo(gameObject, iTween.Hash("position", endP,
                                                "easetype", easetype,
                                                "time", time,
                                                "delay", delay,
                                                "oncomplete", "onC",
                                                "looptype", looptype));

    }

    
}
