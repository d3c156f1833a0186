/*
 * Data source for a social list that also receives element callbacks and supplies view data;
 * selection goes through SelectionDelegate, and SelectAll and OnExecuteTapped take the set of
 * selected items.
 */
using System.Collections.Generic;
using Belsavel.UI;

namespace Belsavel.Social
{
	public interface ISocialCollectionDataSource : ICollectionElementCallbackSubscriber, ICollectionViewDataProvider
	{
		ISocialSelectionDelegate SelectionDelegate { get; set; }
		string ExecuteButtonText { get; }
		void SelectAll(HashSet<string> selectedItems);
		bool OnExecuteTapped(HashSet<string> selectedItems);
	}
}
