/*
 * Waits until its first child becomes active. That child is hidden at start, so other code must
 * activate it. Then, once, it spawns the optional win effect and starts a looping nudge motion.
 */
using UnityEngine;

public class NextButton : MonoBehaviour
{
    public GameObject winEffect;
    GameObject checker;
    bool isDone;
    Vector3 startPos;
	// Use this for initialization
	void Start () {
        checker = transform.GetChild(0).gameObject;
        checker.SetActive(false);
        isDone = false;
        startPos = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
        if (!isDone && checker.activeSelf)
        {
            isDone = true;
            if (winEffect != null)
            {
                Instantiate(winEffect, transform.position, Quaternion.identity);
            }
            // Starts 0.1 to the left of the original spot. The looping tween then moves it back to
            // the start over 2 seconds, again and again.
            transform.position = startPos - new Vector3(0.1f,0f,0f);
            iTween.MoveTo(gameObject, iTween.Hash("position", startPos, "time", 2, "looptype", iTween.LoopType.loop));
        }
	}
}
