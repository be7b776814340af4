namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Specifies the gender of a user.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Gender unknown.
        /// </summary>
        Unknown,

        /// <summary>
        /// User is male
        /// </summary>
        Male,
        
        /// <summary>
        /// User is female.
        /// </summary>
        Female
    };
}
