/*
 * Shows a progress bar toward the repeatable item count of the active stage, and dismisses itself
 * after a delay. The view subscribes to its show/hide helper on Awake. When showing begins, a
 * coroutine waits _dismissDelay seconds and then asks the delegate to dismiss.
 * ResetDismissAfterDelay restarts that wait. RefreshValue updates only the bar and the count
 * label, while Configure also sets the image, header and state containers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.UI;
using UnityEngine.UI;
using UnityEngine;

namespace Belsavel.Game
{
        public class RepairOrderSetRepeatableItemSliderView : MonoBehaviour, IConfigurable<IRepairOrderSetRepeatableItemSliderViewDelegate>, IViewEventSubscriber, IViewShowBeginSubscriber
        {
                [SerializeField]
                private FontController _progressLabel;

                [SerializeField]
                private FontController _headerLabel;

                [SerializeField]
                private Slider _progressSlider;

                [SerializeField]
                private Image _repeatableItemImage;

                [SerializeField]
                private GameObject _inProgressContainer;

                [SerializeField]
                private GameObject _completeContainer;

                /// <summary>
                /// Whole seconds; converted to float when passed to the coroutine.
                /// </summary>
                [SerializeField]
                private int _dismissDelay;

                private IRepairOrderSetRepeatableItemSliderViewDelegate _delegate;

                void Awake()
                {
                        // GetOrAddComponent ensures the helper exists. OnDestroy relies on this,
                        // since it uses plain GetComponent.
                        this.GetOrAddComponent<ViewShowHideHelper>().Subscribe(this);
                }

                void OnDestroy()
                {
                        GetComponent<ViewShowHideHelper>().Unsubscribe(this);
                }

                public void Configure(IRepairOrderSetRepeatableItemSliderViewDelegate data)
                {
                        _delegate = data;
                        RefreshValue();
                        _repeatableItemImage.AsyncLoadSprite(_delegate.RepeatableItemImagePath);
                        _headerLabel.text = AppStrings.Instance.StringForKey("REPAIR_ORDER_SET_SLIDER_HEADER", _delegate.RepairableItemName ,_delegate.StageId.ToString());
                        // The two containers are opposites. For example, 3 of 5 shows in progress
                        // and 5 of 5 shows complete.
                        _inProgressContainer.SetActive(_delegate.FulfilledCount < _delegate.RequiredCount);
                        _completeContainer.SetActive(_delegate.FulfilledCount >= _delegate.RequiredCount);
                }

                public void RefreshValue()
                {
                        // A zero requirement shows a full bar instead of dividing by zero.
                        // Otherwise the ratio is used, so 3 of 4 gives 0.75.
                        if(_delegate.RequiredCount == 0)
                        {
                                _progressSlider.value = 1;
                        }
                        else
                        {
                                _progressSlider.value = (float)_delegate.FulfilledCount / (float)_delegate.RequiredCount;
                        }
                        _progressLabel.text = string.Format("{0}/{1}", _delegate.FulfilledCount, _delegate.RequiredCount);
                }
                
                public void OnViewShowBegin(GameObject view)
                {
                        // The timer starts when showing begins, not when Configure runs.
                        StartCoroutine(DismissAfterDelay(_dismissDelay));
                }

                public void OnSliderPressed()
                {
                        _delegate.OnSliderPressed();
                }
                
                private IEnumerator DismissAfterDelay(float delay)
                {
                        yield return new WaitForSeconds(delay);
                        _delegate.Dismiss();
                }
                
                public void ResetDismissAfterDelay()
                {
                        // Stops every coroutine on this behaviour, then starts a fresh full-length
                        // wait.
                        StopAllCoroutines();
                        StartCoroutine(DismissAfterDelay(_dismissDelay));
                }
        }
}
