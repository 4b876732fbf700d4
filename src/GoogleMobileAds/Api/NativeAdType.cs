namespace GoogleMobileAds.Api
{
    /// <summary>
    /// An enumeration of all types of native ads supported.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// Represents custom format native ads. 
        /// </summary>
        CustomTemplate
    }
}
