/*
 * Runs a 7-second loading screen. The banner is hidden on start, and the sprite is revealed from
 * the bottom up in one-second steps. An interstitial is shown at the fifth step, and the next
 * level is then loaded. The banner is shown again when this object is destroyed.
 */
using UnityEngine;
using System.Collections;

public class LoadingScript : MonoBehaviour
{
    const int TimeToLoad = 7;//in second

    Sprite tempSprite;
    SpriteRenderer sr;

    private static int totalShow = 0;

    private static int numAdsShow = 0;
	// Use this for initialization
	void Start () {
        GameManager.HideBanner();
        sr = GetComponent<SpriteRenderer>();
        tempSprite = sr.sprite;
        StartCoroutine(CallTimeCount());
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public IEnumerator CallTimeCount()
    {
        for (int i = 1; i <= TimeToLoad; i++)
        {
            Debug.Log(i +" s");
            yield return new WaitForSeconds(1f);
            // Height fraction is i/7; for example, step 3 keeps 3/7 ≈ 0.43 of the original height.
            // The (0,0) pivot anchors the crop at the bottom-left.
            sr.sprite = SpriteCutter.Cut(tempSprite, 1.0f, i *(1f/ TimeToLoad), new Vector2(0f, 0f));
            if (i == 5)
            {
                GameManager.ShowInterStitial();
            }
        }
        Debug.Log("LOAD DONE");
        // Falls back to scene index 0 when no next level name is set.
        if (GameManager.nextLevelname != null)
        {
            Application.LoadLevel(GameManager.nextLevelname);
        }
        else
        {
            Application.LoadLevel(0);
        }
    }

    public void showInterStitial()
    {
        

        // The static counter lives for the whole run, across scene loads, so this method shows at
        // most 4 interstitials. `totalShow` counts every call.
        if (numAdsShow < 4)
        {
            numAdsShow++;
            GameManager.ShowInterStitial();
        }
        
        totalShow++;
    }

    public void NextScene()
    {
        Application.LoadLevel(GameManager.nextLevelname);
    }

    

    void OnDestroy()
    {
        GameManager.ShowBanner();
    }
}
