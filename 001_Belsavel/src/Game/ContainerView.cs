/*
 * Shows one container screen whose data all comes from a ContainerViewController. Configure makes
 * the controller both the data provider and the element callback handler of the slot collection.
 * It also picks which upgrade panels show and whether the navigation arrows show. Button handlers
 * pass taps straight to the controller. The slot-unlock animation turns off input, scrolls to the
 * slot and asks the controller to animate the spent parts.
 */
namespace Belsavel.Game
{
    using Belsavel.Actions;
    using Belsavel.Core;
    using Belsavel.Items;
    using Belsavel.UI;
    using UnityEngine;

    /// <summary>
    /// Container View Visualization related functionality
    /// </summary>
    public class ContainerView : MonoBehaviour, IConfigurable<ContainerViewController>, IViewEventSubscriber, IViewShowBeginSubscriber
    {
        [SerializeField] CanvasGroup _canvasGroup;

        [SerializeField] UI.CollectionView _collectionView;
        [SerializeField] GameObject _upgradeView;
        [SerializeField] GameObject _buyMissingPartsView;
        [SerializeField] GameObject _partsContainer;
        [SerializeField] GameObject _arrowsView;

        [SerializeField] FontController _buyMissingPartsCostText;

        [SerializeField] float _animatePartFlyDuration = 0.5f;
        [SerializeField] float _animatePartFlyDelay = 0.1f;

        private ContainerViewController _controller;

        public GameObject PartsContainer
        {
            get
            {
                return _partsContainer;
            }
        }

        void Awake()
        {
            // Registers for show events so the list reloads each time the view opens; OnDestroy
            // removes this registration.
            this.GetOrAddComponent<ViewShowHideHelper>().Subscribe(this);
        }

        void OnDestroy()
        {
            GetComponent<ViewShowHideHelper>().Unsubscribe(this);
        }

        public void OnViewShowBegin(GameObject view)
        {
            // Before Configure there is no data provider, so reloading is skipped.
            if (_controller != null)
            {
                _collectionView.ReloadData();
            }
        }

        public void Configure(ContainerViewController controller)
        {
            // Turns input back on, which BeginSlotUnlockAnimation turns off.
            _canvasGroup.interactable = true;

            _controller = controller;

            _collectionView.DataProvider = _controller;
            _collectionView.ElementCallbackSubscriber = _controller;

            // With an upgrade, exactly one of the unlock button or the buy-missing-parts panel
            // shows, chosen by HasAllParts; without one, neither shows.
            _partsContainer.SetActive(_controller.HasUpgrade);
            _upgradeView.SetActive(_controller.HasUpgrade && _controller.HasAllParts);
            _buyMissingPartsView.SetActive(_controller.HasUpgrade && !_controller.HasAllParts);
            if (_controller.HasUpgrade && !_controller.HasAllParts)
            {
                _buyMissingPartsCostText.text = _controller.BuyAllCost.ToString();
            }

            _arrowsView.SetActive(_controller.NavigationEnabled);
        }

        public void Cleanup()
        {
            if (_collectionView != null)
            {
                _collectionView.Cleanup();
            }
        }

        public void OnBuyAllTapped()
        {
            _controller.BuyAll();
        }

        public void OnUnlockSlotTapped()
        {
            _controller.UnlockSlot();
        }

        public void OnPreviousTapped()
        {
            _controller.NavigateToPreviousContainer();
        }

        public void OnNextTapped()
        {
            _controller.NavigateToNextContainer();
        }

        public void ScrollTop()
        {
            // In a Unity ScrollRect, a normalized vertical position of 1 is the top of the
            // content.
            _collectionView.GetComponent<UnityEngine.UI.ScrollRect>().verticalNormalizedPosition = 1f;
        }

        public void HighlightUnlockSlot()
        {
            Transform slotToHighlight;
            // Highlights the unlock button when every part is owned, otherwise the
            // buy-missing-parts panel.
            if (_controller.HasAllParts)
            {
                slotToHighlight = _upgradeView.transform;
            }
            else
            {
                slotToHighlight = _buyMissingPartsView.transform;
            }
        
            var highlightAction = new GameActionHighlightTransform(slotToHighlight);
            highlightAction.Execute();
        }

        public void Refresh()
        {
            _collectionView.ReloadData();
        }

        public void BeginSlotUnlockAnimation(int slotIndex, bool revealSlot, ConstructablePartList partsToAnimate)
        {
            // Input stays off until the next Configure call turns it back on.
            _canvasGroup.interactable = false;

            if (revealSlot)
            {
                // When revealSlot is true, the list moves so the newly unlocked slot is in view
                // before the parts animation begins.
                _collectionView.SpatialHandler.MoveToIndex(slotIndex);
            }

            _controller.AnimatePartsSpent(_animatePartFlyDuration, _animatePartFlyDelay, partsToAnimate);
        }
    }
}
