/*
 * Pooled view controller that can be presented, refreshed and dismissed.
 */
namespace Belsavel.UI
{
	public interface IPoolableViewController
	{
		void Present();
		void Refresh();
		void Dismiss();
	}
}
