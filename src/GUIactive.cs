/*
 * Clicking this object's collider activates myGUI in SHOW mode or deactivates it in HIDE mode;
 * repeated clicks leave the same state.
 */
using UnityEngine;

public class GUIactive : MonoBehaviour {

    public enum MODE
    {
        SHOW = 0,
        HIDE = 1
    }

    public MODE mode;
    public GameObject myGUI;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


    void OnMouseDown()
    {
        switch(mode)
        {
            case MODE.SHOW:
                myGUI.SetActive(true);
                break;
            case MODE.HIDE:
                myGUI.SetActive(false);
                break;

        }
    }
}
