/*
 * Controls the tooltip shown over a tapped board item. Configure takes the item, its cell id and
 * its transform from the cell behaviour. Present reuses or creates the tooltip view
 * asynchronously, fills it in, makes it follow the item with an offset toward screen centre, and
 * logs the tap. Dismiss cancels any pending load and hides the view, deselecting the item if it is
 * still selected. OnViewDismiss then unsubscribes and stops the following, and the public
 * accessors give the view its names and numbers.
 */
using UnityEngine;
using Belsavel.UI;
using Belsavel.Core;
using Belsavel.Game.Items;
using Belsavel.InputHandling;

namespace Belsavel.Game
{    
    public class OnBoardItemTooltipViewController : IContextualCellViewController, IConfigurable<MonoBehaviour>, IViewEventSubscriber, IViewDismissSubscriber
    {
        OnBoardItemTooltipView _onBoardItemTooltip;
        /// <summary>
        /// Created at declaration so Dismiss can call Cancel even if Present never ran.
        /// </summary>
        ViewLoadRequest _viewLoadRequest                  = new ViewLoadRequest();
        ReusableView _reusableView;
        FollowTransformUIObject _followTransformUIObject;

        private IAppItem _appItem;
        private ulong _cellId;
        private Transform _parentTransform;
        
        public void Present()
        {
            ShowView();
        }

        private void ShowView()
        {
            // The lambda runs only once the view is ready, so the fields below stay null until
            // then.
            _viewLoadRequest = ViewManagerRegistry.MainViewManager.ReuseOrCreate<ReusableView>("OnBoardItemTooltip", (reusableView) => {
                _reusableView = reusableView;
                _onBoardItemTooltip = reusableView.GetComponent<OnBoardItemTooltipView>();
                _followTransformUIObject = _onBoardItemTooltip.gameObject.GetOrAddComponent<FollowTransformUIObject>();
                _followTransformUIObject.enabled = true;
                // Refresh returns early when called before the view exists, so this call is what
                // first fills the view.
                Refresh();
                _reusableView.SubscribeToViewEvents(this);
                _reusableView.Show();
                
                ViewManagerRegistry.MainViewManager.MoveToBottom(_reusableView.gameObject);

                // Defaults to "Houses"; civic building beats landmark, which beats decoration.
                string sectionForLogging = "Houses";
                if (_appItem.IsCivicBuilding)
                {
                    sectionForLogging = "CivicBuildings";
                }
                else if (_appItem.IsLandmark)
                {
                    sectionForLogging = "Landmarks";
                }
                else if (_appItem.IsDecoration)
                {
                    sectionForLogging = "Decorations";
                }
                CoreLoopTrackUtils.LogCore("GameActions", "Tap", sectionForLogging, "", _appItem.ItemId.ToString(), "", "");
            });
            
            // Plays when the view is requested, not when it has loaded.
            Audio.AudioController.Instance.PlaySFXNoOverlapForAction("buttonTap");
        }
        
        public void Configure(MonoBehaviour data)
        {
            // Throws InvalidCastException if data is not an OnBoardItemTooltipCellBehaviour.
            OnBoardItemTooltipCellBehaviour cellBehaviour = (OnBoardItemTooltipCellBehaviour) data;
            _appItem = cellBehaviour.AppItem;
            _cellId = cellBehaviour.CellId;
            _parentTransform = cellBehaviour.gameObject.transform;
            Refresh();
        }

        private void Refresh()
        {
            if (_onBoardItemTooltip == null)
            {
                // should not happen
                return;
            }
            
            // Passes this controller as the view's data source along with the item's category
            // flags.
            _onBoardItemTooltip.Configure(new OnBoardItemTooltipViewConfig()
                                          {
                                              controller = this,
                                              isHouse = _appItem.IsHouse,
                                              isCivicBuilding = _appItem.IsCivicBuilding,
                                              isLandmark = _appItem.IsLandmark,
                                              isDecoration = _appItem.IsDecoration
                                          });

            _followTransformUIObject.TargetTransform = _parentTransform;
            // The offset is computed from the item's position at refresh time and is not updated
            // as the camera moves.
            _followTransformUIObject.Offset = TooltipOffset(_parentTransform.position, _onBoardItemTooltip.DisplayOffsetDistance);
        }
        
        public void Dismiss()
        {
            // Stops a view load that has not finished yet, so its callback does not show the
            // tooltip after dismissal.
            _viewLoadRequest.Cancel();
            
            if (_reusableView != null)
            {
                _reusableView.Hide();
                
                // Clears the selection only if the item's object is still the selected one.
                if (_parentTransform != null && SelectionManager.Instance.IsSelected(_parentTransform.gameObject))
                {
                    SelectionManager.Instance.Deselect();
                }
            }
        }

        #region IViewDismissSubscriber
        public void OnViewDismiss(GameObject view)
        {
            _reusableView.UnsubscribeToViewEvents(this);
            _reusableView = null;
            // Stops the follow component on the reused view so it no longer tracks this item.
            _followTransformUIObject.enabled = false;
        }
        #endregion

        #region public accessors
        public string ItemName
        {
            get
            {
                return _appItem.Item.Name;
            }
        }
        
        public string PersonalizedName
        {
            get
            {
                // The name depends on both the item and its cell id.
                return GameContextModel<AppConstantsMessage, AppConstants>.Instance.PersonalizedItemName(_appItem, _cellId);
            }
        }
        
        public string FlavorText
        {
            get
            {
                return _appItem.FlavorText;
            }
        }
        
        public int PopulationCount
        {
            get
            {
                return _appItem.Population;
            }
        }
        
        public int PopulationBonus
        {
            get
            {
                // Always 0 in this class.
                return 0;
            }
        }

        public int MasteryBonus
        {
            get
            {
                return _appItem.BonusMasteryStars;
            }
        }
        #endregion        
        
        /// <summary>
        /// Points from the item's screen position toward the screen centre and scales the result to
        /// offsetDistance. E.g. on a 1000x800 screen an item at (700,400) gives (-200,0), which
        /// normalizes to (-1,0) and yields (-offsetDistance,0). The pixel sizes are halved with
        /// integer division.
        /// </summary>
        Vector3 TooltipOffset(Vector3 gameObjectPosition, float offsetDistance)
        {
            Vector3 screenTarget = new Vector3(Camera.main.pixelWidth / 2, Camera.main.pixelHeight / 2);

            Vector3 vectorFromCameraToObject = screenTarget - Camera.main.WorldToScreenPoint(gameObjectPosition);

            // Reset z component as we only need x and y for direction
            vectorFromCameraToObject.z = 0;

            // Since moving towards center, we will have direction. If it is the center, use a default direction
            if (vectorFromCameraToObject.magnitude <= float.Epsilon)
            {
                // When the item is exactly at the centre there is no direction, so +x is used to
                // keep the result from being zero.
                vectorFromCameraToObject.Set(1, 0, 0);
            }

            // normalize to get direction
            Vector3 unitDirection = vectorFromCameraToObject.normalized;

            // multiply by the offset distance to get offset in that direction
            Vector3 offset = unitDirection * offsetDistance;

            return offset;
        }   
    }
}
