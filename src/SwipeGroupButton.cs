/*
 * Selector button for the swipe game. A click plays its sound, hides the previous cursor object,
 * and registers `myMouse` as the shared `currentMouse`. It also hides `thing2Hide` and starts a
 * looping raise-and-rock animation that `ResetStages` stops.
 */
using UnityEngine;

public class SwipeGroupButton : MonoBehaviour
{
    Vector3 startScale;
    Vector3 startPos;
    public bool canPress = true;
    public AudioClip myButtonSound;
    public GameObject myMouse;
    public GameObject thing2Hide;
    SpriteRenderer mySr;
	// Use this for initialization
	void Start () {
	    startScale = transform.localScale;
        startPos = transform.localPosition;
        mySr = GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
        // Runs every frame, so while `canPress` is true it re-enables the collider, including
        // after the disable in `Action`.
        if(canPress){
            mySr.color = Color.white;
            collider2D.enabled = true;
        }else{
            mySr.color = Color.gray;
            collider2D.enabled = false;
        }
	}
    void OnMouseDown(){
        if(myButtonSound != null){
            AudioSource.PlayClipAtPoint(myButtonSound, Vector3.zero);
        }
        if(SwipeGameManager.currentMouse != null){
            // Only one cursor object stays visible. If `myMouse` is null, the old one remains
            // registered but hidden.
            SwipeGameManager.currentMouse.SetActive(false);
        }
        if(myMouse != null){
            SwipeGameManager.currentMouse = myMouse;
        }
        if(thing2Hide != null){
            thing2Hide.SetActive(false);
        }
        Action();
    }
    public void ResetStages()
    {
        iTween.Stop(gameObject);
        transform.localScale = startScale;
        transform.localPosition = startPos;
        transform.rotation = Quaternion.identity;
        collider2D.enabled = true;
    }
    public void Action()
    {
        // Jumps 0.4 above the start, then ping-pongs between there and 0.7 above while rocking to
        // 10 degrees, each leg taking 1 second.
        transform.localPosition = startPos + new Vector3(0f, 0.4f, 0f);
        iTween.RotateTo(gameObject, iTween.Hash("rotation", new Vector3(0f, 0f, 10f), "time", 1, "looptype", iTween.LoopType.pingPong, "islocal", true));
        iTween.MoveTo(gameObject, iTween.Hash("position", startPos + new Vector3(0f,0.7f,0f), "time",1,"looptype",iTween.LoopType.pingPong,"islocal", true));
        collider2D.enabled = false;
    }
    public void Active(){
        canPress = true;
    }
}
