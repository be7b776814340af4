using UnityEngine;

/// <summary>
/// The camera's component that says whether room is kept for the banner.
/// </summary>
public class FullScreen : MonoBehaviour {
	public bool EnableBanner = true;
}
