namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Gender specifies the end user's gender. The user's gender may be set on a
    /// Class.PublisherAdRequest.Builder.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// As the first member, Unknown is the value (0) of an unset Gender.
        /// </summary>
        Unknown,

        Male,

        Female,
    };
}
