namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The numeric values are explicit, so the integers passed for each gender stay fixed.
    /// </summary>
    public enum Gender
    {
        //
        // Summary:
        //     Unknown gender.
        Unknown = 0,
        //
        // Summary:
        //     Male gender.
        Male = 1,
        //
        // Summary:
        //     Female gender.
        Female = 2,
    }
}
