/*
 * Root view of the currency shop. It switches between the coin panel, the gem panel and the error
 * panel according to controller state, and relays button presses to the controller. It subscribes
 * to ViewShowHideHelper, so item views are created through the controller whenever the view starts
 * showing. Configure must run before the view is shown, because the show callback and the panel
 * logic both use the controller.
 */
using UnityEngine;
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.UI;
using System;

namespace Belsavel.Game
{
    public class CurrencyShopView : MonoBehaviour, IConfigurable<CurrencyShopViewController>, IViewEventSubscriber, IViewShowBeginSubscriber
    {
        private CurrencyShopViewController _controller;

        //These are views that will hold coin bundle item views and gem item views, respectively.
        [SerializeField] private List<GameObject> _coinItemViews;
        [SerializeField] private List<GameObject> _gemItemViews;

        //These are views that will hold coin shop view and gem shop view, respectively.
        [SerializeField] private GameObject _coinShopView;
        [SerializeField] private GameObject _gemShopView;
        [SerializeField] private GameObject _errorView;
        [SerializeField] private GameObject _containerView;

        public float purchaseAnimationDuration = 0.4f;
        public int purchaseAnimationMultiplier = 4;

        /// <summary>
        /// GetOrAddComponent makes the helper present, so the OnDestroy lookup can find it and the
        /// show-begin callback fires.
        /// </summary>
        private void Awake()
        {
            this.GetOrAddComponent<ViewShowHideHelper>().Subscribe(this);
        }

        private void OnDestroy()
        {
            GetComponent<ViewShowHideHelper>().Unsubscribe(this);
        }

        /// <summary>
        /// Stores the controller and immediately applies the panel state it selects.
        /// </summary>
        public void Configure(CurrencyShopViewController controller)
        {
            this._controller = controller;
            PrepareCurrencyShop();
        }

        public void OnViewShowBegin(GameObject view)
        {
            _controller.InitializeItemViews();
        }

        /// <summary>
        /// Passing true returns the gem item holders and false returns the coin holders.
        /// </summary>
        public List<GameObject> GetItemViewList(bool showingGems)
        {
            return showingGems ? _gemItemViews : _coinItemViews;
        }

        public void PrepareCurrencyShop()
        {
            if (_controller.ShowingGems)
            {
                PrepareGemShop();
            }
            else
            {
                PrepareCoinShop();
            }
        }

        /// <summary>
        /// Hides both shop panels and shows the error panel; the container view is left unchanged.
        /// </summary>
        public void ShowError()
        {
            _coinShopView.SetActive(false);
            _gemShopView.SetActive(false);
            _errorView.SetActive(true);
        }

        private void PrepareCoinShop()
        {
            _errorView.SetActive(false);

            _coinShopView.SetActive(true);
            _gemShopView.SetActive(false);
        }

        /// <summary>
        /// When gem access is refused, only the error panel is hidden. The coin and gem panels keep
        /// their previous state, so a visible coin shop stays visible while the controller shows
        /// the locked message.
        /// </summary>
        private void PrepareGemShop()
        {
            _errorView.SetActive(false);

            if (_controller.CanAccessGemShop())
            {
                _coinShopView.SetActive(false);
                _gemShopView.SetActive(true);
            }
            else
            {
                _controller.ShowGemShopLockedMessage();
            }
        }

        #region OnEvents

        public void OnClosePressed()
        {
            _controller.Dismiss();
        }

        public void ShowCoinShop()
        {
            _controller.ShowCoinShop();
        }

        public void ShowGemShop()
        {
            _controller.ShowGemShop();
        }

        /// <summary>
        /// Relays the reload request to the controller.
        /// </summary>
        public void ReloadGemShop()
        {
            _controller.ReloadGemShop();
        }
        #endregion
    }
}
