/*
 * Scales this object to targetScale with iTween, at Start, on click, or both. Awake records the
 * original local scale before any tween can run.
 */
using UnityEngine;

public class ScaleEffect : MonoBehaviour
{

    public bool playOnStart = true;
    public bool playOnClick;

    private Vector3 startScale;
    public Vector3 targetScale;

    public float time;
    public float delay;

    public iTween.LoopType loopType;
    public iTween.EaseType easetype;
    void Awake()
    {
        startScale = transform.localScale;

    }
    // Use this for initialization
    void Start()
    {

        if (playOnStart)
        {
            doAction();
        }

    }

    // Update is called once per frame
    void Update()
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
        // targetScale is an absolute local scale; when the tween ends, iTween looks for a method
        // named onC on this object.
        iTween.ScaleTo(gameObject, iTween.Hash("scale", targetScale,
                                        "time", time,
                                        "delay", delay,
                                        "looptype", loopType,
                                        "easetype", easetype,
                                        "oncomplete","onC",
                                        "oncompletetarget", gameObject));

    }

}
