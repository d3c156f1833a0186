/*
 * Bundles the delegate and the data source of a tab navigated view.
 */
namespace Belsavel.UI
{
	public struct TabNavigatedViewConfig
	{
		public ITabNavigatedViewDelegate viewDelegate;
		public ITabNavigatedViewDataSource viewDataSource;
	}
}
