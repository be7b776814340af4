namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Native ad type.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// A custom native ad template.
        /// </summary>
        CustomTemplate
    }
}
