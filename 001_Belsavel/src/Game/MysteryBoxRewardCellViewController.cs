/*
 * Controls one reward cell for a crate. It loads the cell prefab into its target row, gives the
 * view its image, quantity and start position, and on collection launches a flying reward from the
 * cell. Collection comes from either the parent's CollectRewardCallback broadcast or a tap. When
 * the flying object's view loads, the cell hides and reports to the parent, which dismisses all
 * cells after the last report.
 */
using UnityEngine;
using Belsavel.Core;
using Belsavel.UI;
using System;
using Belsavel.Rewards;
using Belsavel.Rewards.FlyingObject;

namespace Belsavel.Game
{
    public class MysteryBoxRewardCellViewController : IMysteryBoxRewardDelegate
    {
		public static string kMysteryBoxRewardCellPrefabName = "MysteryBoxRewardCell";
		private MasteredBusinessRewardViewController _parentView;
        private MysteryBoxRewardCellView _cellView;
        private GameObject _targetObj;
        private IReward _reward;
        private string _imageUrl;
        private int _itemQuantity;
		private Vector3 _lootDropStartPos;

        public MysteryBoxRewardCellViewController(Vector3 startPos, GameObject targetObj, IReward reward, MasteredBusinessRewardViewController parentView)
        {
            _lootDropStartPos = startPos;
            _targetObj = targetObj;
            _reward = reward;
            _parentView = parentView;
            // Subscribing at creation lets the parent's collect broadcast reach every cell of the
            // current crate.
            _parentView.CollectRewardCallback += CollectReward;
        }

        public static void Present(MysteryBoxRewardCellViewController cellViewController)
        {
            cellViewController.ShowView();
        }

        private void ShowView()
		{
            // Loading is asynchronous, so _cellView stays null until this callback runs.
            PrefabLoader.InstantiateOnObject(_targetObj, kMysteryBoxRewardCellPrefabName, (obj) => 
            {
                _cellView = obj.GetComponent<MysteryBoxRewardCellView>();
                _cellView.Configure(this);
			});
        }

        public void Dismiss()
        {
            if (_cellView != null)
            {
                _cellView.gameObject.SetActive(false);
				// Deactivated first so the cell vanishes at once, before it is handed back to the
				// loader.
				PrefabLoader.DestroyObject(_cellView.gameObject, kMysteryBoxRewardCellPrefabName, 3);
            }
            _cellView = null;
        }
			
        private void OnFlyingObjectLoaded(UnityEngine.GameObject view)
        {
            // The hidden check makes each cell report to the parent only once, even if more than
            // one flying object loads for it.
            if (_cellView != null && !_cellView.IsHidden)
            {
                _cellView.Hide();
                _parentView.FlyingObjectLoaded(); 
            }
        }

        private void ShowFlyingReward()
        {
            var config = FlyingObjectConfigFactoryManager.GetFactory().MakeConfig(_reward, _cellView.transform as RectTransform);
            config.prefabName = "HUDFlyingObject";
            config.viewLoadedCallback = OnFlyingObjectLoaded;
            config.completionCallback = () =>
            {
                // The reward's display value is added only when the flight completes.
                _reward.AddToDisplayValue();
            };
            FlyingObjectViewController.Present(new FlyingObjectViewController(config));
		}

		private void CollectReward()
		{
            // Unsubscribing first means a broadcast after a tap no longer reaches this cell.
            _parentView.CollectRewardCallback -= CollectReward;
			ShowFlyingReward();
		}

        #region IMysteryBoxRewardDelegate

		public string ImageUrl
		{
			get
            {
                return _reward.DisplaySpriteName();
			}
		}

		public int Quantity
		{
			get
			{
                return _reward.Count();
			}
		}

        //For Anim
        public Vector3 LootDropStartPos
        {
            get
            {
                return _lootDropStartPos;
            }
        }

        public void OnTapped()
        {
            CollectReward();
        }
        #endregion
    }
}
