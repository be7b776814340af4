/*
 * Greys out a level button and disables its collider when myLevel is above the saved "Level"
 * value; with nothing saved, GetInt returns 0, so every level above 0 is locked.
 */
using UnityEngine;

public class LoadLevelChoose : MonoBehaviour {

    public int myLevel;
    private int currentLevel;
	// Use this for initialization
	void Start () {
        currentLevel = PlayerPrefs.GetInt("Level");
        if(myLevel > currentLevel)
        {
            UpdateColor();
            if(collider2D != null)
            {
                collider2D.enabled = false;
            }
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}


    private void UpdateColor()
    {
        GetComponent<SpriteRenderer>().color = Color.gray;
        // Only direct children are tinted, and each one needs a SpriteRenderer.
        foreach(Transform t in transform)
        {
            t.GetComponent<SpriteRenderer>().color = Color.gray;
        }
    }

}
