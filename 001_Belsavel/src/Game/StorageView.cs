/*
 * Renders the storage screen from a StorageViewController. Configure sets which buttons show and
 * fills the capacity texts. OnViewShowBegin then has the controller fill the parts container and
 * the collection view, and the button handlers pass taps on to the controller.
 * PlayUpgradeAnimation disables the buttons until the animator leaves the AnimateUpgrade state,
 * when the exit callback turns them back on.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Belsavel.Game.Items;
using Belsavel.UI;
using Belsavel.Core;
using Belsavel.Currency;

namespace Belsavel.Game
{
    [RequireComponent(typeof(StorageViewShowHideDelegate))]
    public class StorageView : MonoBehaviour, IConfigurable<StorageViewController>,
        IViewEventSubscriber, IViewShowBeginSubscriber
    {
        const string kUpgradeAnimationState = "AnimateUpgrade";

        StorageViewController _controller;

        StorageViewShowHideDelegate _showHideDelegate;

        [SerializeField]
        FontController    _storageTitleText;
        [SerializeField]
        FontController    _buyAllText;
        [SerializeField]
        FontController   _upgradeAmountText;
        [SerializeField]
        FontController   _upgradeAmountIncreaseText;
        [SerializeField]
        StorageCollectionView  _collectionView;
        [SerializeField]
        GameObject _buyAllButton;
        [SerializeField]
        GameObject _upgradeButton;
        [SerializeField]
        GameObject _upgradeDescriptionContainer;
        [SerializeField]
        GameObject _partsInfoView;
        [SerializeField]
        RectTransform _partsContainer;
        [SerializeField]
        AnimatorStateMachineAdapter _animatorAdapter;
        [SerializeField]
        CanvasGroup _buttonsGroup;

        void OnEnable()
        {
            // Reset on each enable, so buttons left disabled by PlayUpgradeAnimation do not stay
            // disabled the next time the view is enabled.
            _buttonsGroup.interactable = true;
        }

        void Awake ()
        {
            _showHideDelegate = gameObject.GetRequiredComponent<StorageViewShowHideDelegate>();
            this.GetRequiredComponent<ViewShowHideHelper>().Subscribe(this);
            // OnDestroy removes this callback with the same state name, mask and method, so the
            // two calls must stay matched.
            _animatorAdapter.AddAnimatorStateCallback(kUpgradeAnimationState, AnimatorStateEventBitmask.StateExit, AnimationComplete);
        }

        void OnDestroy()
        {
            this.GetRequiredComponent<ViewShowHideHelper>().Unsubscribe(this);
            _animatorAdapter.RemoveAnimatorStateCallback(kUpgradeAnimationState, AnimatorStateEventBitmask.StateExit, AnimationComplete);
        }

        public void Configure(StorageViewController controller)
        {
            _controller = controller;

            // While parts are needed, only Buy All shows, and the parts info is hidden when
            // currency alone is missing. Otherwise Upgrade shows only if HasUpgrade.
            if (_controller.NeedsParts)
            {
                _buyAllButton.SetActive(true);
                _upgradeButton.SetActive(false);
                
                _partsInfoView.SetActive(!_controller.NeedsOnlyCurrency);
                _buyAllText.text = string.Format("{0}", LegacyCurrencyManagerFactory.GetCurrencyManager().FormatCurrencyString(_controller.BuyAllCost));
            }
            else
            {
                _buyAllButton.SetActive (false);
                _upgradeButton.SetActive (_controller.HasUpgrade);
                _partsInfoView.SetActive(false);
            }

            _upgradeDescriptionContainer.SetActive(_controller.HasUpgrade);

            // Starts hidden. OnUpgradeStorageTapped fills this label before it starts the storage
            // increase trigger.
            _upgradeAmountIncreaseText.gameObject.SetActive(false);
            _upgradeAmountText.text = string.Format("{0}", _controller.UpgradeCapacity.ToString("n0"));

            // Count over capacity with group separators. For example, 1200 and 5000 give
            // 1,200/5,000 under an English culture.
            _storageTitleText.text = string.Format("{0}/{1}", _controller.CurrentStorageCount.ToString("n0"), _controller.StorageCapacity.ToString("n0"));
        }

        public void OnViewShowBegin (GameObject view)
        {
            // Runs when showing begins and relies on _controller, so Configure must come before
            // the view is shown.
            _controller.InitializeItemViews(_partsContainer);
            _controller.PresentStorageCollectionView(_collectionView);
        }

        public void PlayUpgradeAnimation()
        {
            _animatorAdapter.SetTrigger(kUpgradeAnimationState);
            // Blocks further taps until AnimationComplete runs when the animator leaves the
            // upgrade state.
            _buttonsGroup.interactable = false;
        }

        void AnimationComplete()
        {
            _buttonsGroup.interactable = true;
        }

        public void OnUpgradeStorageTapped()
        {
            // The label is set before the trigger fires and before the controller handles the tap,
            // so it shows the increase as read at that moment.
            _upgradeAmountIncreaseText.text = string.Format("+{0}", _controller.UpgradeIncreaseCapacity.ToString("n0"));
            _showHideDelegate.BeginStorageIncrease();
            _controller.OnUpgradeStorageTapped();
        }

        public void OnBuyAllTapped()
        {
            _controller.OnBuyAllTapped();
        }

        public void OnPartInfoClicked()
        {
            _controller.OnShowPartInfo();
        }

        public void OnCloseTapped()
        {
            _controller.OnCloseTapped();
        }
    }
}
