/*
 * Controls the repeatable item slider for the order set found by a repeatable item id. Present
 * queues ShowView. ShowView adds a display-value listener, configures the view and registers this
 * controller under a fixed registry key. Dismiss hides the view and unregisters; OnViewDismiss
 * removes the listener and the queued entry. The fulfilled count comes from the display value
 * keyed by the repeatable item. Each change to that value refreshes the bar.
 */
using Belsavel.Actions;
using Belsavel.Core;
using Belsavel.UI;
using UnityEngine;

namespace Belsavel.Game
{
	public class RepairOrderSetRepeatableItemSliderViewController : IRepairOrderSetRepeatableItemSliderViewDelegate, IViewEventSubscriber, IViewDismissSubscriber
	{
                /// <summary>
                /// Shared key used by both Register in ShowView and Unregister in Dismiss.
                /// </summary>
                public const string kRepairOrderSetSliderRegistryKey = "RepairOrderSetRepeatableItemSliderViewController";

                private RepairOrderSetRepeatableItemSliderView _view;

                private CellRepairOrderSetEntity _orderSetEntity;

		public RepairOrderSetRepeatableItemSliderViewController(int repeatableItemId)
		{
                        // The order set entity is fetched once, at construction.
                        _orderSetEntity = AppRepairOrderSetManager.Instance.GetOrderSetEntity(repeatableItemId);
		}
		
		public static void Present(RepairOrderSetRepeatableItemSliderViewController controller, ViewPresentation type)
		{
			Singleton<ViewPresentationManager>.Instance.Push(controller.ShowView, type);
		}
		
		private void ShowView()
		{
			ViewManager mainViewManager = ViewManagerRegistry.MainViewManager;
			mainViewManager.ReuseOrCreate<ReusableView>("RepairOrderSetSlider", delegate (ReusableView reusableView)
			{
                                // Paired with RemoveListeners in OnViewDismiss; one listener is
                                // added per show.
                                AddListeners();
                                _view = reusableView.GetComponent<RepairOrderSetRepeatableItemSliderView>();
                                _view.Configure(this);
                                // Registration happens after the view is configured.
                                Registry<RepairOrderSetRepeatableItemSliderViewController>.Instance.Register(RepairOrderSetRepeatableItemSliderViewController.kRepairOrderSetSliderRegistryKey, this);
				reusableView.SubscribeToViewEvents(this);
				reusableView.Show();
			});
			
		}
		
		public void Dismiss()
		{
			if (_view != null)
			{
                                _view.GetComponent<ReusableView>().Hide();
                                _view = null;
			}
                        // Unregistering sits outside the null check, so it runs even when the view
                        // is already gone.
                        Registry<RepairOrderSetRepeatableItemSliderViewController>.Instance.Unregister(RepairOrderSetRepeatableItemSliderViewController.kRepairOrderSetSliderRegistryKey, this);
                }

                public void ResetDismiss()
                {
                        if(_view != null)
                        {
                                // Does nothing while no view is shown.
                                _view.ResetDismissAfterDelay();
                        }

                }

                private void AddListeners()
                {
                        // The key is derived the same way in RemoveListeners and FulfilledCount,
                        // so all three refer to one display value.
                        string key = AppDisplayValueManager.GetKeyForItemId(_orderSetEntity.RepeatableItemId);
                        DisplayValueManager.RegisterOnValueChanged<int>(key, HandleDisplayValueChanged);
                }
                
                private void RemoveListeners()
                {
                        string key = AppDisplayValueManager.GetKeyForItemId(_orderSetEntity.RepeatableItemId);
                        DisplayValueManager.UnregisterOnValueChanged<int>(key, HandleDisplayValueChanged);
                }
                
                /// <summary>
                /// The adjusted flag is ignored. Only the bar and label refresh; the state
                /// containers set in Configure do not change.
                /// </summary>
                private void HandleDisplayValueChanged(bool adjusted)
                {
                        if(_view != null)
                        {
                                _view.RefreshValue();
                        }
                }

                public void OnViewDismiss(GameObject view)
                {
                        // Reverses ShowView: drops the value listener, the queued ShowView and the
                        // view event subscription.
                        RemoveListeners();
                        Singleton<ViewPresentationManager>.Instance.Remove(ShowView);
                        view.GetComponent<ReusableView>().UnsubscribeToViewEvents(this);
                }

                public int FulfilledCount
                {
                        get
                        {
                                string key = AppDisplayValueManager.GetKeyForItemId(_orderSetEntity.RepeatableItemId);
                                // Reads the displayed value rather than a count stored on the
                                // entity.
                                return DisplayValueManager.GetDisplayValue<int>(key);
                        }
                }

                public int RequiredCount
                {
                        get
                        {
                                // RequiredCount and StageId both follow whichever stage the entity
                                // reports as active.
                                return _orderSetEntity.ActiveStage.RepeatableItemCount;
                        }
                }
                
                public int StageId
                {
                        get
                        {
                                return _orderSetEntity.ActiveStage.StageId;
                        }
                }

                public string RepeatableItemImagePath
                {
                        get
                        {
                                return _orderSetEntity.RepeatableItemImagePath;
                        }
                }

                public string RepairableItemName
                {
                        get
                        {
                                return _orderSetEntity.RepairableItemName;
                        }
                }

                public void OnSliderPressed()
                {
                        // Dismisses first, then centres the camera on the order set's cell and
                        // highlights it.
                        Dismiss();
                        new GameActionCenterCameraOnTransform(_orderSetEntity.Cell.transform).Execute();
                        new GameActionHighlightTransform(_orderSetEntity.Cell.transform, true).Execute();
                }
	}
}
