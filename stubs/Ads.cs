// Stand-ins for the ad, promotion and dialog services that the game calls (not their code): a
// device's dialogs, the banner ad service and the house-ad service are not rebuilt. They keep what
// they are told and do nothing else.
using UnityEngine;

/// <summary>The native dialog plugin: keeps the button labels.</summary>
public class DialogManager
{
	public static readonly DialogManager Instance = new DialogManager();
	public string[] Labels = new string[0];
	public void SetLabel(string yes, string cancel, string no) { Labels = new[] { yes, cancel, no }; }
}

/// <summary>The banner ad service: keeps whether the banner is shown.</summary>
public static class MyAdsManager
{
	public static bool BannerShown = true;
	public static void HideBanner() { BannerShown = false; }
}

/// <summary>The house-ad service's connection check, on the "LoadAdsApp" object: offline unless the scene says so.</summary>
public class TestConnect : MonoBehaviour
{
	public bool Connected;
	public bool InternetConnect() { return Connected; }
}

/// <summary>The house-ad service's promotions, on the "LoadAdsApp" object: empty unless the scene sets them.</summary>
public class LoadXmlImage : MonoBehaviour
{
	public Sprite mySprite;
	public string GooglePlayId;
	public Sprite mySpriteEnd;
	public string GooglePlayIdEnd;
}
