using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// This interface defines a custom in-app purchase. This is
    /// equivalent to Android's SkuDetails class. This is a subset
    /// of information from an AppStore.buildProduct.
    /// </summary>
    public interface ICustomInAppPurchase
    {

        /// <summary>
		/// Gets an in-app purchase product ID. ex. "coins".
		/// </summary>
		/// <value>in-app purchase product ID</value>
		string ProductId { get; }

        /// <summary>
        /// Records the result of a Purchase.
        /// </summary>
        /// <param name="resolution">result of purchase.</param>
        void RecordResolution(PurchaseResolutionType resolution);

    }

}
