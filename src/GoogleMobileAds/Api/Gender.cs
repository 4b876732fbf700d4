namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The numeric values are explicit, so the integers passed for each gender stay fixed.
    /// </summary>
    public enum Gender
    {
        /// <summary>Unknown gender.</summary>
        Unknown = 0,
        /// <summary>Male gender.</summary>
        Male = 1,
        /// <summary>Female gender.</summary>
        Female = 2,
    }
}
