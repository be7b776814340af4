// Stand-ins for the ad SDK's types that the game's ad interfaces name (not the SDK's code): empty.
namespace GoogleMobileAds.Api
{
	public class AdRequest { }
	public class AdSize { }
	public class AdFailedToLoadEventArgs : System.EventArgs { }
	public class CustomNativeEventArgs : System.EventArgs { }
}
