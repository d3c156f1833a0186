/*
 * Drives the HUD shop button and its expandable category grid. All data and actions come from a
 * controller, which Configure hands over. Awake publishes the view and three button RectTransforms
 * in registries, and OnDestroy withdraws the same four entries under the same keys. The
 * IsExpanded, IsHidden and ShowTopButtons properties each mirror their value into an animator bool
 * through the adapter. Configure must run before the refresh methods or button callbacks, because
 * they all call into the controller.
 */
using Belsavel.Core;
using Belsavel.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavel.Game {

    //---------------------------------------------------------------------------
    //	MARK: - HUDShopViewConfig
    //---------------------------------------------------------------------------
    public class HUDShopViewConfig {
        /// <summary>
        /// The only payload. Configure stores it and also makes it both the data provider and the
        /// callback subscriber of the category collection view.
        /// </summary>
        public HUDShopButtonViewController controller;
    }

    //---------------------------------------------------------------------------
    //	MARK: - HUDShopButtonView
    //---------------------------------------------------------------------------
    public class HUDShopButtonView : MonoBehaviour, IConfigurable<HUDShopViewConfig> {
        /// <summary>
        /// Key for this view in Registry&lt;HUDShopButtonView&gt;. The RectTransform keys are
        /// defined on the controller instead.
        /// </summary>
        public const string kShopButtonViewRegistryKey = "SHOP_BUTTON";

        [SerializeField] private GameObject _newItemBadge;
        [SerializeField] private FontController _newItemLabel;
        [SerializeField] private RectTransform _permitButton;
        [SerializeField] private RectTransform _storageButton;
        [SerializeField] private Image _permitImage;
        [SerializeField] private FontController _permitLabel;
        [SerializeField] private RectTransform _shopButton;
        [SerializeField] private CollectionView _categoryCollectionView;
        [SerializeField] private AnimatorStateMachineAdapter _adapter;
        [SerializeField] private GridLayoutGroup _layoutGroup;
        [SerializeField] private RectTransform _floatingTextContainer;

        /// <summary>
        /// Null until Configure assigns it, so it must be set before any member that dereferences
        /// it.
        /// </summary>
        private HUDShopButtonViewController _controller;
        private bool _isExpanded;
        private bool _isHidden;
        private bool _showTopButtons;

        public GridLayoutGroup LayoutGroup {
            get { return _layoutGroup; }
        }

        public Vector3 FloatingTextContainerPosition {
            get { return _floatingTextContainer.position; }
        }

        /// <summary>
        /// The early return on an unchanged value keeps the Pause and Resume calls paired: one
        /// pause per expand and one resume per collapse. The background presentation is paused or
        /// resumed before the field, the animator and the controller are updated.
        /// </summary>
        public bool IsExpanded {
            get { return _isExpanded; }
            set {
                if(_isExpanded == value) {
                    return;
                }

                if(value) {
                    ViewPresentationManager.Instance.PauseBackgroundViewPresentation();
                }
                else {
                    ViewPresentationManager.Instance.ResumeBackgroundViewPresentation();
                }

                _isExpanded = value;
                _adapter.SetBool("Expanded", _isExpanded);
                _controller.HandleExpandedStateChanged(_isExpanded);
            }
        }

        /// <summary>
        /// Unlike IsExpanded, this setter has no change check, so every assignment sends the
        /// animator bool again.
        /// </summary>
        public bool IsHidden {
            get { return _isHidden; }
            set {
                _isHidden = value;
                _adapter.SetBool("Hidden", _isHidden);
            }
        }

        public bool ShowTopButtons {
            get { return _showTopButtons; }
            set {
                _showTopButtons = value;
                _adapter.SetBool("ShowTopButtons", _showTopButtons);
            }
        }

        //---------------------------------------------------------------------------
        //	MARK: - Unity Methods
        //---------------------------------------------------------------------------
        private void Awake() {
            // The permit entry registers the permit image's RectTransform, not _permitButton, so
            // anything looking up the permit key gets the image's rect.
            Registry<HUDShopButtonView>.Instance.Register(kShopButtonViewRegistryKey, this);
            Registry<RectTransform>.Instance.Register(HUDShopButtonViewController.kShopButtonRegistryKey, _shopButton);
            Registry<RectTransform>.Instance.Register(HUDShopButtonViewController.kPermitButtonRegistryKey, _permitImage.rectTransform);
            Registry<RectTransform>.Instance.Register(HUDShopButtonViewController.kStorageButtonRegistryKey, _storageButton);
        }

        private void OnDestroy() {
            // Passes the same instances as Awake, so each registration made there is undone here.
            Registry<HUDShopButtonView>.Instance.Unregister(kShopButtonViewRegistryKey, this);
            Registry<RectTransform>.Instance.Unregister(HUDShopButtonViewController.kShopButtonRegistryKey, _shopButton);
            Registry<RectTransform>.Instance.Unregister(HUDShopButtonViewController.kPermitButtonRegistryKey, _permitImage.rectTransform);
            Registry<RectTransform>.Instance.Unregister(HUDShopButtonViewController.kStorageButtonRegistryKey, _storageButton);
        }

        //---------------------------------------------------------------------------
        //	MARK: - IConfigurable
        //---------------------------------------------------------------------------
        public void Configure(HUDShopViewConfig data) {
            _controller = data.controller;

            // Badges are computed from the controller before the collection view reloads.
            RefreshNewItemCount();
            RefreshPermitCount();

            // Both roles are assigned before ReloadData, so the reload can query element counts
            // and set up cells through the controller.
            _categoryCollectionView.ElementCallbackSubscriber = _controller;
            _categoryCollectionView.DataProvider = _controller;
            _categoryCollectionView.ReloadData();
        }

        /// <summary>
        /// The badge is hidden when the count is zero, and the label is written only when it is
        /// non-zero. A hidden badge keeps its old text. The "n0" format uses group separators and
        /// no decimals, so 1234 shows as "1,234" under an English culture.
        /// </summary>
        public void RefreshNewItemCount() {
            var count = _controller.GetNewItemCount();
            _newItemBadge.gameObject.SetActive((count != 0));

            if(count != 0) {
                _newItemLabel.text = count.ToString("n0");
            }
        }

        /// <summary>
        /// The count comes from the business-category delegates. For example, a count of 3 shows
        /// "+3" next to the last owned permit's thumbnail, and that sprite is loaded asynchronously
        /// by name.
        /// </summary>
        public void RefreshPermitCount() {
            var count = _controller.GetPermitCount();
            _permitButton.gameObject.SetActive((count != 0));

            if(count != 0) {
                _permitImage.AsyncLoadSprite(_controller.GetPermitImageName());
                _permitLabel.text = string.Format("+{0}", count);
            }
        }

        //---------------------------------------------------------------------------
        //	MARK: - Button Callbacks
        //---------------------------------------------------------------------------
        public void OnShopButtonPressed() {
            // The toggle runs first, and its setter notifies the controller of the new state. The
            // controller's press handler, which clears the selection, runs after that.
            IsExpanded = !IsExpanded;
            _controller.OnShopButtonPressed();
        }

        public void OnStorageButtonPressed() {
            _controller.OpenStorage();
        }

        public void OnRoadEditModeButtonPressed() {
            _controller.EnterRoadEditMode();
        }

        public void OnPermitButtonPressed() {
            _controller.OnPermitButtonPressed();
        }

        public void OnTouchedOutside() {
            // Collapses only while the shop is not hidden. While it is hidden, the expanded state
            // is left untouched.
            if(IsHidden == false) {
                IsExpanded = false;
            }
        }
    }
}
