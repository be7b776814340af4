using UnityEngine;

public class ClearnDustAddIn : MonoBehaviour {

    private int numOfCleared;
    public int numOfDust = 1;
	// Use this for initialization
	void Start () {
        numOfCleared = 0;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Counts calls: with numOfDust 3 it returns false, false, then true from then on.
    /// </summary>
    public bool canDel()
    {
        numOfCleared++;
        if(numOfCleared < numOfDust)
        {
            return false;
        }
        return true;
        
    }
}
