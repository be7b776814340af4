using UnityEngine;

public class UpdateLevel : MonoBehaviour {

    public int LevelToUnlock;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


    /// <summary>
    /// Only raises the saved level, never lowers it. Save writes it to disk at once.
    /// </summary>
    void OnMouseDown()
    {
        int currentLevel = PlayerPrefs.GetInt("Level");
        if(currentLevel < LevelToUnlock)
        {
            PlayerPrefs.SetInt("Level", LevelToUnlock);
            PlayerPrefs.Save();
        }
    }
}
