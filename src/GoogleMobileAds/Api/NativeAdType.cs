namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The NativeAdType enum.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// The only value, so every native ad handled here is a custom template.
        /// </summary>
        CustomTemplate
    }
}
