/*
 * Unity view that binds a horizontal scroll list to a ShopItemCollectionViewController, which acts
 * as the collection's data provider and element callback subscriber. Configure resets the scroll
 * state and shows the empty-list label when there are no elements and the controller asks for it.
 * It then reloads the data. Until the collection reports layout complete, the scroll position is
 * held in a field; after that, it reads and writes the ScrollRect directly.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Belsavel.Core;
using Belsavel.Game;
using Belsavel.UI;
using Belsavel.Game.Items;

namespace Belsavel.Game
{
    [RequireComponent(typeof(UnityEngine.UI.ScrollRect))]
	public class ShopItemCollectionView : MonoBehaviour, IConfigurable<ShopItemCollectionViewController>, ICollectionViewCallbackSubscriber
	{
		[SerializeField] private CollectionView _collectionView;
        [SerializeField] private UnityEngine.UI.ScrollRect _scrollRect;
        [SerializeField] private FontController _emptyItemListLabel;

        private ShopItemCollectionViewController _controller;
        private float _scrollValue;
        private bool _layoutCompleted;

		public void Configure(ShopItemCollectionViewController controller)
		{
			_controller = controller;
			_collectionView.ElementCallbackSubscriber = _controller;
			_collectionView.DataProvider = _controller;
			_collectionView.ElementSelector.AllowDeselection = false;
			_collectionView.ElementSelector.AllowMultiselection = false;
			
			_emptyItemListLabel.gameObject.SetActive(_controller.GetElementsCount() == 0 && _controller.ShouldShowNoItemsLabel);

            _scrollValue = 0;
            _layoutCompleted = false;

            _scrollRect.horizontal = _controller.IsScrollingEnabled;

			_collectionView.ReloadData();
		}

        /// <summary>
        /// Before layout completes, a set value is only stored and a get returns it. A position set
        /// early is therefore applied in OnCollectionLayoutComplete.
        /// </summary>
        public float ScrollPosition
        {
            get
            {
                if (_layoutCompleted)
                    _scrollValue = _scrollRect.horizontalNormalizedPosition;
                return _scrollValue;
            }
            set
            {
                _scrollValue = value;
                if (_layoutCompleted)
                    _scrollRect.horizontalNormalizedPosition = _scrollValue;
            }
        }

        public void RefreshScrolling(bool scrollingEnabled)
        {
            _scrollRect.horizontal = scrollingEnabled;
        }

        /// <summary>
        /// Jumps to the highlighted index first. When there is no highlight (a negative index), it
        /// restores the saved position instead. This happens after _layoutCompleted is set, so the
        /// setter writes through to the ScrollRect.
        /// </summary>
        public void OnCollectionLayoutComplete(ICollectionView collectionView)
        {
            _collectionView.SpatialHandler.MoveToIndex(_controller.HighlightItemIndex);
            _layoutCompleted = true;
            if (_controller.HighlightItemIndex < 0)
                ScrollPosition = _scrollValue;

        }
		
		public void Cleanup()
		{
			_collectionView.Cleanup();
		}
		
		public void ReloadIndex(int index)
		{
			_collectionView.ReloadIndex(index);
		}
	}
}
