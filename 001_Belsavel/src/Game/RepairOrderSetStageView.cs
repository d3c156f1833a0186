/*
 * Shows one selectable stage cell in the stage list. Configure reads the delegate once to set the
 * stage title, the fulfilled/required count or completed label, and the repeatable item bar and
 * image. Toggle changes made by the user are passed to the selection callback and then to the
 * delegate. The Selected setter changes the toggle in code. Destroying the view tells the delegate
 * to dismiss.
 */
using System;
using Belsavel.Core;
using Belsavel.UI;
using UnityEngine.UI;
using UnityEngine;

namespace Belsavel.Game
{
        public class RepairOrderSetStageView : MonoBehaviour, IConfigurable<IRepairOrderSetStageViewDelegate>, ICollectionViewElement, ISelectableElement
        {
                [SerializeField]
                private FontController _stageLabel;
                
                [SerializeField]
                private FontController _fufilledCountLabel;

                [SerializeField]
                private FontController _completedLabel;

                [SerializeField]
                private Toggle _toggle;

                [SerializeField]
                private GameObject _repeatableItemContainer;

                [SerializeField]
                private Slider _repeatableItemSlider;

                [SerializeField]
                private Image _repeatableItemImage;
                
                [SerializeField]
                private RectTransform _tooltipSource;

                private IRepairOrderSetStageViewDelegate _delegate;

                private bool _selected;

                public bool Selected
                {
                        get
                        {
                                return _selected;
                        }
                        set
                        {
                                _selected = value;
                                // Changes the toggle from code. OnToggleValueChanged ignores
                                // changes for which the toggle reports WasTouched as false.
                                _toggle.SetIsOn(_selected);
                        }
                }

                public int Index
                {
                        get;
                        set;
                }

                public ElementSelectionCallback OnElementSelected
                {
                        get;
                        set;
                }
                
                /// <summary>
                /// Relies on Configure having set _delegate before the object is destroyed.
                /// </summary>
                void OnDestroy()
                {
                        _delegate.Dismiss();
                }

                public void Configure(IRepairOrderSetStageViewDelegate data)
                {
                        _delegate = data;
                        // The index comes from the delegate and is what the selection callback
                        // sees through this element.
                        Index = _delegate.Index;
                        _fufilledCountLabel.gameObject.SetActive(!_delegate.IsComplete);
                        _completedLabel.gameObject.SetActive(_delegate.IsComplete);
                        _stageLabel.text = AppStrings.Instance.StringForKey("REPAIR_ORDER_SET_STAGE_HEADER", data.StageId);
                        _fufilledCountLabel.text = string.Format("{0}/{1}", data.FulfilledCount, data.RequiredCount);
                        // A zero requirement hides the item container, and the bar is only
                        // computed when the requirement is positive. The ratio is clamped, so 7 of
                        // 5 still gives 1.
                        _repeatableItemContainer.SetActive(data.RequiredCount > 0);
                        if(data.RequiredCount > 0)
                        {
                                _repeatableItemSlider.value = Mathf.Clamp((float)data.FulfilledCount/(float)data.RequiredCount, 0, 1.0f);
                        }
                        // The image is visible only for the active stage, but its sprite is loaded
                        // in every state.
                        _repeatableItemImage.gameObject.SetActive(_delegate.IsActive);
                        _repeatableItemImage.AsyncLoadSprite(data.RepeatableItemImagePath);
                }

                public void OnTooltipButtonPressed()
                {
                        _delegate.OnTooltipButtonPressed(_tooltipSource);
                }

                public void OnToggleValueChanged(bool enabled)
                {
                        // Value changes not caused by touch return early, so neither the callback
                        // nor the delegate hears about them.
                        if(!_toggle.WasTouched())
                        {
                                return;
                        }
                        if(OnElementSelected != null)
                        {
                                // The selection callback gets the new toggle state before the
                                // delegate is told the stage was pressed.
                                OnElementSelected(this, enabled);
                        }
                        _delegate.OnStageButtonPressed();
                }
        }
}
