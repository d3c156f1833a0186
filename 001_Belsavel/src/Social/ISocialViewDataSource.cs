/*
 * Drives a social view: the execute button text, presenting its collection view, and handlers for
 * close, toggle, execute and select-all.
 */
namespace Belsavel.Social
{
	public interface ISocialViewDataSource
	{
		string ExecuteButtonText { get; }

		void PresentCollectionViewController(SocialItemCollectionView collectionView);
		void OnClosePressed();
		void OnToggle(bool toggleOn);
		void OnExecuteButtonPressed();
		void UpdateSelectAll(bool toggleOn);
	}
}
