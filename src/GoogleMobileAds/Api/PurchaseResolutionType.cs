using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
	/// <summary>
	/// This class defines the possible successful results from
	/// processing a purchase in ICustomInAppPurchase.
	/// </summary>
	public enum PurchaseResolutionType
	{
		/// <summary>
		/// Failure comes first, so it is the default value 0.
		/// </summary>
		Failure,
		Success,
		Cancelled,
		InvalidProduct
	}
}
