/*
 * Displays a repair order set dialog and takes all of its state from an
 * IRepairOrderSetViewDelegate. Awake attaches an ElementSelector to the stage container so that
 * stages can be selected. Configure must run after Awake: it stores the delegate, then sets
 * container visibility, labels, costs and the repeatable item sprite from the delegate's
 * properties. Each UI action method forwards its button press to that stored delegate, so
 * Configure must also run before any button is pressed.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using Belsavel.UI;
using Belsavel.Core;
using Belsavel.Core.GameContext;

namespace Belsavel.Game
{
    /// <summary>
    /// Represents the view associated with a Repair Order Set.
    /// </summary>
    public class RepairOrderSetView : MonoBehaviour, IConfigurable<IRepairOrderSetViewDelegate>
    {
        /// <summary>
        /// These serialized references are set in the Unity inspector, and the null initializers
        /// are only defaults. Awake or Configure dereference most of them without a check, so each
        /// one must be assigned on the prefab.
        /// </summary>
        [SerializeField]
        private GameObject _stageContainer = null;

        [SerializeField]
        private GameObject _orderContainer = null;

        [SerializeField]
        private GameObject _lockedContainer = null;

        [SerializeField]
        private GameObject _repeatableItemContainer = null;

        [SerializeField]
        private GameObject _repeatableItemCountContainer = null;

        [SerializeField]
        private Image _repeatableItemImage = null;

        [SerializeField]
        private GameObject _repeatableItemGemButton = null;

        [SerializeField]
        private FontController _repeatableItemGemCost = null;

        [SerializeField]
        private FontController _repeatableItemCount = null;

        [SerializeField]
        private FontController _repeatableItemLabel = null;

        [SerializeField]
        private FontController _headerLabel = null;

        [SerializeField]
        private GameObject _completeStageButton = null;

        [SerializeField]
        private GameObject _completeStageGemButton = null;

        [SerializeField]
        private FontController _completeStageGemCost = null;

        /// <summary>
        /// Created in Awake and exposed through ElementSelector. The controller registers stage
        /// views with it, and it holds the selected stage index.
        /// </summary>
        private ElementSelector _elementSelector;

        /// <summary>
        /// Set by Configure. Every button handler below calls through it, so it must be set before
        /// any press.
        /// </summary>
        private IRepairOrderSetViewDelegate _delegate = null;

        private void Awake()
        {
            // Setup the element selector.
            _elementSelector = _stageContainer.GetOrAddComponent<ElementSelector>();
            // Stage views placed under the stage container's RectTransform become the selectable
            // elements. If the container has no RectTransform, GetComponent returns null.
            _elementSelector.ElementsContainer = _stageContainer.GetComponent<RectTransform>();
        }

        #region Properties

        /// <summary>
        /// The stage and order containers are exposed so the controller can parent stage and order
        /// views under them.
        /// </summary>
        public GameObject StageContainer { get { return _stageContainer; } }

        public GameObject OrderContainer { get { return _orderContainer; } }

        public ElementSelector ElementSelector { get { return _elementSelector; } }

        #endregion

        #region IConfigurable implementation

        /// <summary>
        /// Configure the view with the specified viewDelegate.
        /// </summary>
        /// <param name="viewDelegate">View delegate.</param>
        public void Configure(IRepairOrderSetViewDelegate viewDelegate)
        {
            _delegate = viewDelegate;

            _lockedContainer.SetActive(_delegate.IsSelectedStageLocked);
            // The repeatable item area shows only for a stage that is unlocked and incomplete. For
            // example, locked=false and complete=false shows it, while locked=true shows the
            // locked container instead.
            _repeatableItemContainer.SetActive(!_delegate.IsSelectedStageLocked && !_delegate.IsSelectedStageComplete);
            // The owned count is hidden once the stage is complete, whatever its lock state.
            _repeatableItemCountContainer.SetActive(!_delegate.IsSelectedStageComplete);

            AppStrings __appModel = GameContextModel<AppStringsMessage, AppStrings>.Instance;
            _headerLabel.text = __appModel.StringForKey("REPAIR_ORDER_SET_DIALOG_HEADER", _delegate.ItemName);
            _repeatableItemCount.text = _delegate.OwnedRepeatableItemCount.ToString();
            // The sprite loads asynchronously with no completion callback, so the image can appear
            // after Configure returns.
            _repeatableItemImage.AsyncLoadSprite(_delegate.RepeatableItemImagePath, (Action<bool>)null, true, true);
            _repeatableItemGemCost.text = _delegate.RepeatableItemFavorCost.ToString();
            
            // When purchase is disabled, the label switches to the stage-complete message and the
            // gem button is hidden as well, so the label and the button always agree.
            if(_delegate.IsRepeatableItemPurchaseEnabled)
            {
                // The argument 1 matches the single repeatable item that the controller buys per
                // gem-button press.
                _repeatableItemLabel.text = __appModel.StringForKey("REPAIR_ORDER_SET_REPEATABLE_ITEM_PURCHASE_LABEL", 1);
            }
            else
            {
                _repeatableItemLabel.text = __appModel.StringForKey("REPAIR_ORDER_SET_REPEATABLE_ITEM_STAGE_COMPLETE_LABEL");
            }

            _repeatableItemGemButton.SetActive(_delegate.IsRepeatableItemPurchaseEnabled);

            // Show the gem complete button only if we can't complete the stage with the required items.
            _completeStageGemButton.SetActive(
                !_delegate.IsSelectedStageComplete && 
                !_delegate.CanCompleteSelectedStage &&
                !_delegate.IsSelectedStageLocked
            );

            // Show the non-gem complete button only if we can complete the stage.
            _completeStageButton.SetActive(
                !_delegate.IsSelectedStageComplete &&
                _delegate.CanCompleteSelectedStage &&
                !_delegate.IsSelectedStageLocked
            );
            
            // The two complete buttons differ only in CanCompleteSelectedStage, so at most one of
            // them shows. Both hide for a complete or locked stage. The gem cost text is written
            // even when the gem button is hidden.
            _completeStageGemCost.text = _delegate.CompleteSelectedStageFavorCost.ToString();
        }
        
        #endregion
        
        #region UI Actions

        /// <summary>
        /// The complete stage button was pressed.
        /// </summary>
        public void OnCompleteStageButtonPressed()
        {
            // Like every handler here, this relies on Configure having set _delegate, which starts
            // as null.
            _delegate.OnCompleteStageButtonPressed();
        }

        public void OnCompleteStageGemButtonPressed()
        {
            _delegate.OnCompleteStageGemButtonPressed();
        }

        /// <summary>
        /// The repeatable item gem button was pressed.
        /// </summary>
        public void OnRepeatableItemGemButtonPressed()
        {
            _delegate.OnRepeatableItemGemButtonPressed();
        }

        /// <summary>
        /// The info button was pressed.
        /// </summary>
        public void OnInfoButtonPressd()
        {
            _delegate.OnInfoButtonPressed();
        }

        /// <summary>
        /// The close button was pressed via UI.
        /// </summary>
        public void OnCloseButtonPressed()
        {
            _delegate.OnCloseButtonPressed();
        }
        
        #endregion
    }
}
