/*
 * Owns the mastered-business reward dialog. Present queues ShowView with the presentation manager,
 * and ShowView creates and configures the dialog; the view then calls back into this class as its
 * delegate. For each crate, ShowPrizes creates one cell controller per reward. Each cell
 * subscribes to CollectRewardCallback and reports back through FlyingObjectLoaded when its flying
 * object loads, and the last report dismisses all cells and lets the view advance. OnViewDismiss
 * undoes what ShowView set up: the HUD state, the event subscription, pooled cells and the queued
 * presentation.
 */
using Belsavel.UI;
using Belsavel.Core;
using System.Collections.Generic;
using UnityEngine;
using Belsavel.Rewards;
using static Belsavel.UI.Snapshotter;
using Belsavel.Rewards.FlyingObject;

namespace Belsavel.Game
{
    public class MasteredBusinessRewardViewController : IMasteredBusinessRewardViewDelegate, IViewEventSubscriber, IViewShowBeginSubscriber , IViewDismissSubscriber
    {
        private BusinessMasteryLootDrops _crates;
        private BusinessMasteryLootDrops _permits;
        private Dialog _dialog;
        private MasteredBusinessRewardView _view;

        #region CellViews variables

        /// <summary>
        /// Count of cells in the current crate whose flying object has loaded. ShowPrizes resets
        /// it.
        /// </summary>
        private int _dismissibleCellViews;
		private List<MysteryBoxRewardCellViewController> _cellViewControllers = new List<MysteryBoxRewardCellViewController>();

		#endregion


        public MasteredBusinessRewardViewController(BusinessMasteryLootDrops crateLootDrops, BusinessMasteryLootDrops permitLootDrops)
        {
            _crates = crateLootDrops;
            _permits = permitLootDrops;
        }

        #region show/hide

		public delegate void CollectRewardHandler();

		/// <summary>
		/// Starts as an empty delegate, so invoking it with no subscribers does not throw. Each
		/// cell controller adds itself when created and removes itself when it collects.
		/// </summary>
		public event CollectRewardHandler CollectRewardCallback = delegate {};

		public static void Present(MasteredBusinessRewardViewController controller, ViewPresentation type)
        {
			ViewPresentationManagerExtensions.Push(Singleton<ViewPresentationManager>.Instance, controller.ShowView, type);
		}

        private void ShowView()
        {
            MainCanvasSnapshotter.PauseAndDisplay();
            ViewManagerRegistry.MainViewManager.Create<Dialog>("MasteredBusinessRewardDialog", dialog =>
            {
                // Paired with the Remove in OnViewDismiss.
                HUDStack.Instance.Push(HUDStack.State.Currency);
                _dialog = dialog;
                _view = dialog.GetComponent<MasteredBusinessRewardView>();
                _view.Configure(this);
                dialog.GetOrAddComponent<SnapshotRemovalBehavior>();
                dialog.SubscribeToViewEvents(this);
                dialog.Show();
            });
        }

		/// <summary>
		/// Clearing the reference makes any later call a no-op until a new dialog is created.
		/// </summary>
		public void Dismiss()
        {
            if (_dialog != null)
            {
                _dialog.Hide();
                _dialog = null;
            }
        }

		public void OnViewShowBegin(GameObject view)
		{
            _view.ShowBegin();
		}

		public void OnViewDismiss(GameObject view)
        {
            HUDStack.Instance.Remove(HUDStack.State.Currency);
            view.GetComponent<Dialog>().UnsubscribeToViewEvents(this);
            // Trims pooled reward cells to zero, since no further crate can be shown.
            ObjectPoolFactory
                .GetObjectPool(string.Empty)
                .Trim(MysteryBoxRewardCellViewController.kMysteryBoxRewardCellPrefabName, 0);
            // Removes the same ShowView entry that Present pushed.
            ViewPresentationManagerExtensions.Remove(Singleton<ViewPresentationManager>.Instance, ShowView);
        }

		#endregion

		#region IMasteredBusinessRewardViewData

		public BusinessMasteryLootDrops Crates
		{
			get
			{
                return _crates;
			}
		}

        public BusinessMasteryLootDrops Permits
		{
			get
			{
                return _permits;
			}
		}

        /// <summary>
        /// Uses the same permit selection as ShowFlyingPermit and OpenMarket.
        /// </summary>
        public string PermitThumbnail
        {
            get
            {
                return GetAPermit().appItem.CellBoardItem.Thumbnail;
            }
        }

		/// <summary>
		/// The tutorial runs only when the dialog object carries a PermitTutorialTrigger.
		/// </summary>
		public void OnPermitIntroTriggered()
		{
			var trigger = _view.gameObject.GetComponent<PermitTutorialTrigger>();
			if (trigger != null)
			{
				trigger.TriggerTutorial(_view.gameObject);
			}
		}

        /// <summary>
        /// Both the loaded count and the cell list are reset so nothing from a previous crate
        /// carries over.
        /// </summary>
        public void ShowPrizes(int crateIndex, Vector3 startPos, GameObject[] rows)
        {
            _dismissibleCellViews = 0;
            _cellViewControllers.Clear();
            List<IReward> rewards = Crates[crateIndex];
            int rewardCount = rewards.Count;
            for (int cellIndex = 0 ; cellIndex < rewardCount ; ++cellIndex)
            {
                CreatePrize(startPos, rewards[cellIndex], GetTargetRowForCell(rows, cellIndex, rewardCount));
            }
        }

        /// <summary>
        /// With four rewards, the fourth call is the last: it dismisses all four cells and tells
        /// the view to start the collect outro.
        /// </summary>
        public void FlyingObjectLoaded()
        {
            ++_dismissibleCellViews;
            bool isLast = (_dismissibleCellViews == _cellViewControllers.Count);
            if (isLast)
            {
                for (int i = 0 ; i < _cellViewControllers.Count ; ++i)
                {
                    var cell = _cellViewControllers[i];
                    cell.Dismiss();
                }
                _cellViewControllers.Clear();
            }
            _view.FlyingObjectLoaded(isLast);
		}

        /// <summary>
        /// Cells alternate across the rows by index, and with one row every cell lands in it.
        /// </summary>
        private GameObject GetTargetRowForCell(GameObject[] rows, int cellIndex, int totalCellCount)
        {
            int rowIndex = cellIndex % rows.Length;
            return rows[rowIndex];
        }

        private void CreatePrize(Vector3 lootDropStartPos, IReward reward, GameObject targetObj)
        {
            var cellViewController = new MysteryBoxRewardCellViewController(lootDropStartPos, targetObj, reward, this);
            MysteryBoxRewardCellViewController.Present(cellViewController);
            _cellViewControllers.Add(cellViewController);
        }

        /// <summary>
        /// Returns the first non-universal permit among app-item rewards across all drop lists. If
        /// only universal ones exist, it returns the first of those, and null if no app-item reward
        /// is found. Each call builds new Permit objects.
        /// </summary>
        private Permit GetAPermit()
        {
            Permit tester = null;
            for (int i = 0; i < _permits.Count; i++)
            {
                List<IReward> rList = _permits[i];
                for (int j = 0; j < rList.Count; j++)
                {
                    var item = rList[j] as AppItemReward;
                    if (item != null)
                    {
                        var permit = new Permit(item.ItemId, item.Count());
                        if(!permit.IsUniversal())
                        {
                            return permit;
                        }
                        if(tester == null)
                        {
                            tester = permit;
                        }
                    }
                }
            }
            if (tester != null)
            {
                return tester;
            }
            return null;
        }
        #endregion

        #region button callback

        public void TriggerCollectRewardCallback()
        {
            CollectRewardCallback();
        }

        /// <summary>
        /// The dialog is dismissed before the permit is highlighted in the market.
        /// </summary>
        public void OnPermitCollectButtonTapped()
        {
            Dismiss();
            OpenMarket();
        }

        public void OnCloseButtonTapped()
        {
            Dismiss();
        }

        /// <summary>
        /// The permit's display value is adjusted here directly, and the flying object is created
        /// with DisplayAdjustment.NEVER.
        /// </summary>
        public void ShowFlyingPermit(RectTransform source)
        {
            Permit permit = GetAPermit();
            DisplayValueManager.AdjustDisplayValue(AppDisplayValueManager.GetKeyForPermit(permit), permit.quantity);
            var action = new GameActionShowPermitEarnedFlyingObject(permit, source, 0.5f, 0.0f, GameActionShowPermitEarnedFlyingObject.DisplayAdjustment.NEVER);
            action.Execute();
        }

        private void OpenMarket()
        {
			var action = new GameActionHighlightPermitInMarket(GetAPermit());
            action.Execute();
        }
        #endregion
    }
}
