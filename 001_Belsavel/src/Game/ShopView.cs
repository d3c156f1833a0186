/*
 * Drives the shop panel. Configure takes a controller and layout flags, shows the subcategory list
 * only when there are subcategories, and switches on exactly one of the permit, info or edit-mode
 * containers, filled from controller data. ShowItemList expands or collapses the item list through
 * animator triggers and toggles the close overlay, and OnClosePressed notifies the controller and
 * hides that overlay. The permit doober target is registered under a shared key while the view is
 * alive or reused, and unregistered when it is stored or destroyed. Storing also drops the
 * controller, so Configure must run again before any method that reads it.
 */
using Belsavel.Core;
using Belsavel.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavel.Game
{
    /// <summary>
    /// Flags that pick the panel layout. isBusinessSubcategory wins over isEditingItem, and with
    /// neither set the general info container is shown.
    /// </summary>
    public class ShopViewConfig
    {
        public bool             isBusinessSubcategory;
        public bool             isEditingItem;
        public bool             hasSubcategories;
        public ShopViewController controller;
    }

    public class ShopView : MonoBehaviour, IRecyclable, IConfigurable<ShopViewConfig>
    {
        public ShopSubCategoryCollectionView    SubCategoryCollectionView { get { return _subCategoryCollectionView; } }
        public ShopItemCollectionView           ItemCollectionView { get { return _itemCollectionView; } }

        [SerializeField]
        private ShopSubCategoryCollectionView   _subCategoryCollectionView;

        [SerializeField]
        private ShopItemCollectionView          _itemCollectionView;

        [SerializeField]
        private GameObject      _permitContainer;

        [SerializeField]
        private FontController  _permitCountLabel;

        [SerializeField]
        private FontController  _permitSubcategoryNameLabel;

        [SerializeField]
        private FontController  _noPermitsLabel;

        [SerializeField]
        private Image           _permitImage;

        [SerializeField]
        private RectTransform   _permitDooberTarget;

        [SerializeField]
        private GameObject      _infoContainer;

        [SerializeField]
        private FontController  _infoLabel;

        [SerializeField]
        private Image           _infoImage;

        [SerializeField]
        private GameObject      _editModeContainer;

        [SerializeField]
        private FontController  _editModeText;

        [SerializeField]
        private AnimatorStateMachineAdapter    _adapter;

        [SerializeField]
        private GameObject      _closeMarketOverlay;

        private ShopViewController  _controller;

        private void Awake()
        {
            // Awake and OnDestroy route through the same hooks the recycling path calls, so a view
            // that is never pooled still registers and unregisters its permit target.
            OnReuse();
        }

        private void OnDestroy()
        {
            OnStore();
        }

        public void OnReuse()
        {
            Registry<RectTransform>.Instance.Register("SHOP_PERMIT_ICON", _permitDooberTarget);
        }

        public void OnStore()
        {
            Registry<RectTransform>.Instance.Unregister("SHOP_PERMIT_ICON", _permitDooberTarget);
            _controller = null;
        }

        public void Configure(ShopViewConfig config)
        {
            _controller = config.controller;

            SubCategoryCollectionView.gameObject.SetActive(config.hasSubcategories);

            var isBusinessSubcategory   = config.isBusinessSubcategory;
            var isEditingItem           = config.isEditingItem;

            // Every container is hidden first so that switching configs on a reused view never
            // leaves two visible. RefreshNoPermitsLabel reads _controller, so the assignment above
            // must come before it.
            ResetContainers();
            RefreshNoPermitsLabel();

            if (isBusinessSubcategory)
            {
                SetupBusinessInfoViews();
            }
            else if (isEditingItem)
            {
                SetupEditingViews();
            }
            else
            {
                SetupInfoViews();
            }
        }

        private void ResetContainers()
        {
            _permitContainer.SetActive(false);
            _infoContainer.SetActive(false);
            _editModeContainer.SetActive(false);
        }

        private void SetupEditingViews()
        {
            _editModeContainer.SetActive(true);
        }

        private void SetupBusinessInfoViews()
        {
            _permitContainer.SetActive(true);
            _permitSubcategoryNameLabel.text    = _controller.InfoText;
            // "n0" formats with group separators and no decimals; for example, 12345 gives
            // "12,345" in an English culture.
            _permitCountLabel.text              = _controller.CurrentPermitCount.ToString("n0");

            _permitImage.AsyncLoadSprite(_controller.InfoImagePath);
        }

        private void SetupInfoViews()
        {
            _infoContainer.SetActive(true);
            _infoLabel.text = _controller.InfoText;
            _infoImage.AsyncLoadSprite(_controller.InfoImagePath);
        }

        private void RefreshNoPermitsLabel()
        {
            _noPermitsLabel.gameObject.SetActive(_controller.ShouldShowNoPermitLabel);
        }

        public void OnClosePressed()
        {
            // The controller is told before the overlay hides. Otherwise the overlay is shown only
            // while the item list is expanded.
            _controller.OnCloseButtonPressed();
            _closeMarketOverlay.SetActive(false);
        }

        public void ShowItemList(bool isVisible)
        {
            if (isVisible)
            {
                // The opposite trigger is cleared before the new one is set, so a pending Collapse
                // cannot fire after Expand, or the reverse.
                _adapter.ResetTrigger("Collapse");
                _adapter.SetTrigger("Expand");
            }
            else
            {
                _adapter.ResetTrigger("Expand");
                _adapter.SetTrigger("Collapse");
            }

            _closeMarketOverlay.SetActive(isVisible);
            RefreshNoPermitsLabel();
        }
    }
}
