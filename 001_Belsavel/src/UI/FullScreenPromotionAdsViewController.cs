namespace Belsavel.UI
{
	/// <summary>
	/// The full screen promotion ad; ViewTypePriority ranks its presentation among the dialogs
	/// that queue up.
	/// </summary>
	public class FullScreenPromotionAdsViewController
	{
	}
}
