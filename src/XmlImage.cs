/*
 * Shows a promoted app picture supplied by LoadXmlImage and opens its store page on click. Awake
 * finds both helper components on LoadAdsApp and hides this object when TestConnect reports no
 * connection. Otherwise it takes the sprite and id from the first set or the end set, depending on
 * isFirst. OnMouseDown repeats the same checks, destroys this object and opens the page.
 */
using UnityEngine;

public class XmlImage : MonoBehaviour {

    public SpriteRenderer myXmlImage;

    public bool isFirst;

    private TestConnect Testconnect;

    private LoadXmlImage loadXmlImage;

    void Awake()
    {
        if (isFirst)
        {
            // A scene object named "LoadAdsApp" must carry both components; otherwise Find returns
            // null and this line throws.
            loadXmlImage = GameObject.Find("LoadAdsApp").GetComponent<LoadXmlImage>();
            Testconnect = GameObject.Find("LoadAdsApp").GetComponent<TestConnect>();
            if (!Testconnect.InternetConnect() || !Testconnect.Connected)
            {
                gameObject.SetActive(false);
            }

            // SetActive(false) above does not end Awake, so this check still runs; a missing
            // sprite or an empty or null id also hides the object.
            if (Testconnect.Connected)
            {
                if (loadXmlImage.mySprite == null || loadXmlImage.GooglePlayId == string.Empty || loadXmlImage.GooglePlayId == null)
                {
                    gameObject.SetActive(false);
                }
                else
                {
                    myXmlImage.sprite = loadXmlImage.mySprite;
                }
            }
        }
        else
        {
            // The end set mirrors the first-set branch, using the End fields.
            loadXmlImage = GameObject.Find("LoadAdsApp").GetComponent<LoadXmlImage>();
            Testconnect = GameObject.Find("LoadAdsApp").GetComponent<TestConnect>();
            if (!Testconnect.InternetConnect() || !Testconnect.Connected)
            {
                gameObject.SetActive(false);
            }
            if (Testconnect.Connected)
            {
                if (loadXmlImage.mySpriteEnd == null || loadXmlImage.GooglePlayIdEnd == string.Empty || loadXmlImage.GooglePlayIdEnd == null)
                {
                    gameObject.SetActive(false);
                }
                else
                {
                    myXmlImage.sprite = loadXmlImage.mySpriteEnd;
                }
            }
        }
        
        
        
    }

    void OnMouseDown()
    {
        if (isFirst)
        {
            if (loadXmlImage.mySprite != null && loadXmlImage.GooglePlayId != string.Empty && loadXmlImage.GooglePlayId != null)
            {
                // Destroy takes effect at the end of the frame, so the page below still opens.
                Destroy(gameObject);
                Application.OpenURL("market://details?id=" + loadXmlImage.GooglePlayId);
            }
        }
        else
        {
            if (loadXmlImage.mySpriteEnd != null && loadXmlImage.GooglePlayIdEnd != string.Empty && loadXmlImage.GooglePlayIdEnd != null)
            {
                Destroy(gameObject);
                Application.OpenURL("market://details?id=" + loadXmlImage.GooglePlayIdEnd);
            }
        }
    }

    void DestroyXmlImage()
    {
        Destroy(gameObject);
    }

	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
