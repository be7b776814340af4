/*
 * Shakes this object's position with iTween by amount per axis for time seconds, at Start, on
 * click, or both; the default zero amount shows no shake until it is set.
 */
using UnityEngine;

public class ShakeEffect : MonoBehaviour
{

    public bool useOnStart = true;
    public bool useOnClick;

    public Vector3 amount= Vector3.zero;
    public float time = 1;

    public float delay;
    public iTween.LoopType looptype;

    // Use this for initialization
    void Start()
    {
        if (useOnStart)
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
        if (useOnClick)
        {
            doAction();
        }
    }

    void doAction()
    {
        iTween.ShakePosition(gameObject, iTween.Hash("amount", amount,
                                        "time", time,
                                        "delay", delay,
                                        "looptype", looptype));

    }

}
