/*
 * Shows one order row of a repair order set. Configure reads the delegate once and turns on
 * exactly one of four state containers: locked, in progress, ready to deliver or delivered. It
 * also sets the item image, the owned/required count and the optional make and collect buttons.
 * Each button handler forwards straight to the delegate, so Configure must have run before any
 * button is pressed.
 */
using Belsavel.Core;
using Belsavel.UI;
using UnityEngine.UI;
using UnityEngine;

namespace Belsavel.Game
{
        public class RepairOrderSetOrderView : MonoBehaviour, IConfigurable<IRepairOrderSetOrderViewDelegate>
        {
                [SerializeField]
                private Image _itemImage;

                [SerializeField]
                private Image _lockedItemImage;

                [SerializeField]
                private FontController _itemQuantityLabel;

                [SerializeField]
                private FontController _gemCostLabel;

                [SerializeField]
                private GameObject _lockedContainer;

                [SerializeField]
                private GameObject _inProgressContainer;

                [SerializeField]
                private GameObject _readyToDeliverContainer;

                [SerializeField]
                private GameObject _deliveredContainer;

                [SerializeField]
                private GameObject _makeButtonContainer;

                [SerializeField]
                private GameObject _collectButtonContainer;
                
                /// <summary>
                /// Assigned by Configure; every button handler dereferences it.
                /// </summary>
                private IRepairOrderSetOrderViewDelegate _delegate;
                
                public void Configure(IRepairOrderSetOrderViewDelegate data)
                {
                        _delegate = data;
                        // The gem cost is written in every state, including the locked one.
                        _gemCostLabel.text = _delegate.FavorCost.ToString();
                        // The flags keep the four containers exclusive. Locked shows only the
                        // locked container. Otherwise, WasDelivered shows delivered, CanDeliver
                        // shows ready, and neither shows in progress.
                        _lockedContainer.SetActive(_delegate.IsStageLocked);
                        _inProgressContainer.SetActive(!_delegate.IsStageLocked && !_delegate.CanDeliver && !_delegate.WasDelivered);
                        _readyToDeliverContainer.SetActive(!_delegate.IsStageLocked && _delegate.CanDeliver && !_delegate.WasDelivered);
                        _deliveredContainer.SetActive(!_delegate.IsStageLocked && _delegate.WasDelivered);
                        _itemImage.gameObject.SetActive(!_delegate.IsStageLocked);
                        // The quantity is hidden when the stage is locked or the order is
                        // delivered.
                        _itemQuantityLabel.gameObject.SetActive(!_delegate.IsStageLocked && !_delegate.WasDelivered);
                        // Locked rows load the sprite into the separate locked image, since the
                        // regular item image is hidden above. The quantity text is left unchanged
                        // in that case.
                        if(_delegate.IsStageLocked)
                        {
                                this._lockedItemImage.AsyncLoadSprite(_delegate.ItemImagePath);
                        }
                        else
                        {
                                this._itemImage.AsyncLoadSprite(_delegate.ItemImagePath);
                                // Builds text such as "3/5" from the owned and required counts.
                                _itemQuantityLabel.text = _delegate.OwnedItemCount + "/" + _delegate.RequiredItemCount;
                        }

                        // Either button container may be unassigned, and the null checks skip it.
                        // Both buttons are hidden whenever CanDeliver is true. Otherwise, collect
                        // shows if the item is ready and make shows if it is not. Lock state is
                        // not considered here.
                        if(_makeButtonContainer != null)
                        {
                                _makeButtonContainer.SetActive(!_delegate.CanDeliver && !_delegate.IsReadyToCollect);
                        }
                        if(_collectButtonContainer != null)
                        {
                                _collectButtonContainer.SetActive(!_delegate.CanDeliver && _delegate.IsReadyToCollect);
                        }
                }

                public void OnDeliverButtonPressed()
                {
                        _delegate.OnDeliverButtonPressed();
                }

                public void OnGemButtonPressed()
                {
                        _delegate.OnGemButtonPressed();
                }

                public void OnMakeButtonPressed()
                {
                        _delegate.OnMakeButtonPressed();
                }

                public void OnCollectButtonPressed()
                {
                        _delegate.OnCollectButtonPressed();
                }
        }
}
