/*
 * Shows the revenue slider for one collection result. The constructor stores the revenue and
 * mastered-business count, and Present queues ShowView. ShowView reuses or creates the
 * "RevenueCollectionSlider" view, passes the values and this controller to RevenueCollectionView,
 * marks the view top-most and shows it. Dismiss hides the view, and OnViewDismiss removes the
 * queued presentation and the event subscription.
 */
using Belsavel.Core;
using Belsavel.UI;

/// <summary>
/// A controller that can show/dismiss RevenueCollectionView.
/// </summary>
public class RevenueCollectionViewController : IViewEventSubscriber, IViewDismissSubscriber
{
	private ReusableView _reusableSliderView;
	private long _totalRevenue;
	private int _numberOfMasteredBusinesses;
	
	public RevenueCollectionViewController(long totalRevenue, int numberOfMasteredBusinesses)
	{
		_totalRevenue = totalRevenue;
		_numberOfMasteredBusinesses = numberOfMasteredBusinesses;
	}

	/// <summary>
	/// The pushed show request is removed again in OnViewDismiss.
	/// </summary>
	public static void Present(RevenueCollectionViewController controller, ViewPresentation type)
	{
		Singleton<ViewPresentationManager>.Instance.Push(controller.ShowView, type);
	}
	
	private void ShowView()
	{
		ViewManagerRegistry.MainViewManager.ReuseOrCreate<ReusableView>("RevenueCollectionSlider", (ReusableView reusableView) => 
		{
			_reusableSliderView = reusableView;
			
			// Configure Result
			RevenueCollectionViewConfig config = new RevenueCollectionViewConfig();		
			config.Revenue = _totalRevenue;
			config.NumberOfMasteredBusinesses = _numberOfMasteredBusinesses;
			// The view calls Dismiss on this controller when its timer ends.
			config.Controller = this;
			
			var resultSlider = reusableView.GetRequiredComponent<RevenueCollectionView>();
			resultSlider.Configure(config);
			
			_reusableSliderView.GetOrAddComponent<TopMostView>();
			
			_reusableSliderView.SubscribeToViewEvents(this);
			_reusableSliderView.Show();
		});
	}
	
	#region IViewDismissSubscriber implementation

	public void OnViewDismiss(UnityEngine.GameObject view)
	{
		Singleton<ViewPresentationManager>.Instance.Remove(ShowView);
		view.GetComponent<ReusableView>().UnsubscribeToViewEvents(this);
	}

	#endregion
	
	/// <summary>
	/// Clearing the field makes repeated calls do nothing.
	/// </summary>
	public void Dismiss()
	{
		if (_reusableSliderView != null)
		{
			_reusableSliderView.Hide();
			_reusableSliderView = null;
		}
	}
}
