/*
 * Binds a quest list collection view to its controller, which serves as both the data provider and
 * the element callback subscriber. Configure sets single selection that cannot be cleared,
 * starting at the given index, and then reloads. Once layout completes, the list scrolls to the
 * selected element unless the user has tapped the list.
 */
using Belsavel.Core;
using Belsavel.UI;
using UnityEngine;

namespace Belsavel.Game
{
public class QuestListCollectionViewConfig
{
	public QuestListCollectionViewController controller;
	public int initialSelectionIndex;
	public bool questListTapped;
}

public class QuestListCollectionView : MonoBehaviour, IConfigurable<QuestListCollectionViewConfig>, ICollectionViewCallbackSubscriber
{
	private QuestListCollectionViewController _controller;
	private CollectionView _collectionView;
	private bool _questListTapped;

	private void Awake()
	{
		_collectionView = gameObject.GetComponent<CollectionView>();
	}

	public void Configure(QuestListCollectionViewConfig config)
	{
		_controller = config.controller;
		_questListTapped = config.questListTapped;
		
		_collectionView.ElementCallbackSubscriber = _controller;
		_collectionView.DataProvider = _controller;
		_collectionView.ElementSelector.AllowDeselection = false;
		_collectionView.ElementSelector.AllowMultiselection = false;
		_collectionView.ElementSelector.SelectedIndex = config.initialSelectionIndex;

		// Reload comes after the provider and selection are set, so the elements are built from
		// this controller's data.
		_collectionView.ReloadData();
	}

	public void Cleanup()
	{
		_collectionView.Cleanup();
	}

	public void ReloadIndex(int index){
		_collectionView.ReloadIndex(index);
	}
	
	public void OnCollectionLayoutComplete(ICollectionView collectionView)
	{
		if(!_questListTapped)
		{
			// After a user tap, the list stays where the user left it instead of scrolling back to
			// the selection.
			_collectionView.SpatialHandler.MoveToIndex(_collectionView.ElementSelector.SelectedIndex, 0.0f, 0.5f);
		}
	}
}
}
