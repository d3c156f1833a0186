namespace Belsavel.Social
{
	// This list is adapted from the Facebook iOS SDK
	// https://developers.facebook.com/docs/ios/app-events-reference#Event-Names
	public enum AppEventType
	{
		/// <summary>
		/// Implicit values from zero, so reordering changes every member's number.
		/// </summary>
		AchievedLevel,
		ActivatedApp,
		AddedPaymentInfo,
		AddedToCart,
		AddedToWishlist,
		CompletedRegistration,
		CompletedTutorial,
		InitiatedCheckout,
		Purchased,
		Rated,
		Searched,
		SpentCredits,
		UnlockedAchievement,
		ViewedContent,
	}
}
