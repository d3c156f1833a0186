/*
 * Keeps a cell's repair-order-set display in step with game state, and supplies the data for
 * upgrading the cell. Start finds the AppCell, attaches a CTA component, builds an animator and
 * subscribes to events. The events are item refresh and load, city hall level, expansions, order
 * deliveries and storage changes. Each event leads to Refresh, which starts the cell's order set
 * when allowed and writes lock and ready flags into animator bools. Upgrade plays the finish
 * animation and stores a callback. When the animator enters the "delete" state,
 * OnUpgradeFlowComplete upgrades the cell and runs that callback.
 */
using UnityEngine;
using System;
using Belsavel.Items;
using Belsavel.CellBoard;
using Belsavel.Core.GameContext;
using Belsavel.InputHandling;
using Belsavel.UI;
using Belsavel.Core;

namespace Belsavel.Game
{
	[RequireComponent(typeof(Cell))]
	public class AppRepairOrderSetCellBehaviour : MonoBehaviour,
		ICellBoardItemUpgradeDataSource,
		ICellBoardItemUpgradeDelegate
	{
		#region ICellBoardItemUpgradeDataSource
		bool ICellBoardItemUpgradeDataSource.CanUpgrade(Cell cell)
		{
			// Upgrading is possible only when ItemUpgradeManager has a next-level item for the
			// base cell's item id.
			var nextLevelItem = ItemUpgradeManager.Instance.NextLevelItem(cell.CellInfo.BaseCell.itemId);
			return (nextLevelItem != null);
		}

		int ICellBoardItemUpgradeDataSource.UpgradedItemId(Cell cell)
		{
			var nextLevelItem = ItemUpgradeManager.Instance.NextLevelItem(cell.CellInfo.BaseCell.itemId);
			if (nextLevelItem == null)
			{
				// 0 means there is no upgrade target, the same case in which CanUpgrade returns
				// false.
				return 0;
			}
			return nextLevelItem.ItemId;
		}
		#endregion

		#region ICellBoardItemUpgradeDelegate
		/// <summary>
		/// Both upgrade notifications do nothing; this component only needs to be passed as the
		/// delegate to Cell.Upgrade.
		/// </summary>
		void ICellBoardItemUpgradeDelegate.CellItemWillUpgrade(Cell cell) { }
		void ICellBoardItemUpgradeDelegate.CellItemUpgraded(Cell cell) {}
		#endregion
		#region Init

		private CTATappableBehaviour _cta;
		private Animator _animator;
		/// <summary>
		/// Set by Upgrade, then run and cleared once the animator enters the "delete" state.
		/// </summary>
		private System.Action _upgradeCompleteCallback;

		public AppCell Cell { get; private set; }

		public int RequiredCityHallLevel
		{
			get { return Cell.RequiredCityHallLevel; }
		}

		private bool CellHasRepairOrderSet
		{
			get { return (Cell.RepairOrderSetEntity != null); }
		}

		private bool IsReadyToDeliver
		{
			get { return Cell.CanActiveRepairOrderSetStageComplete(); }
		}

		private bool IsReadyToDeliverPartial
		{
			get { return Cell.CanAnyRepairOrderSetOrderDeliver(); }
		}

		private bool IsLocked
		{
			get { return Cell.IsRepairOrderSetLocked; }
		}

		void Start()
		{
			// Cell is assigned first because the state machine setup and the listeners both read
			// it.
			Cell = gameObject.GetComponent<AppCell>();
			
			_cta = gameObject.GetOrAddComponent<CTATappableBehaviour>();
			
			// The animator must exist before AddListeners, because AddListeners may call Refresh
			// at once. RefreshAnimatorState returns early while _animator is null, so the first
			// state would be lost.
			SetupStateMachine();

			AddListeners();
		}

		void OnDestroy()
		{
			HideCTA();
			this.RemoveComponent<CTATappableBehaviour>();

			CleanupStateMachine();
			RemoveListeners();
		}

		private void AddListeners()
		{
			Cell.CellItemRefreshed += HandleCellItemRefreshed;
			// A still-loading item defers the first refresh to CellItemLoaded; an already loaded
			// item gets it immediately.
			if (Cell.item.IsLoadingItem)
			{
				Cell.item.CellItemLoaded += HandleCellItemLoaded;
			}
			else
			{
				HandleCellItemLoaded();
			}

			AppUserInfo.OnAppUserInfoChanged += OnAppUserInfoChanged;
			BoardExpansionFeatureModel.OnExpansionAdded += HandleOnExpansionAdded;
			AppRepairOrderSetManager.Instance.OnOrderDelivered += OnOrderDelivered;
			BoardStorageManager.OnStorageChanged += OnStorageChanged;
		}

		private void RemoveListeners()
		{
			Cell.CellItemRefreshed -= HandleCellItemRefreshed;
			// This unsubscribe runs even if the handler was never added; removing an absent
			// handler from a C# event has no effect.
			Cell.item.CellItemLoaded -= HandleCellItemLoaded;

			AppUserInfo.OnAppUserInfoChanged -= OnAppUserInfoChanged;
			BoardExpansionFeatureModel.OnExpansionAdded -= HandleOnExpansionAdded;
			AppRepairOrderSetManager.Instance.OnOrderDelivered -= OnOrderDelivered;
			BoardStorageManager.OnStorageChanged -= OnStorageChanged;
		}

		void HandleCellItemLoaded()
		{
			// Make sure the CTA image is proper
			Refresh();
			
			if (_cta != null)
			{
				_cta.RefreshContainer();			
			}			
		}

		void HandleCellItemRefreshed(Cell sender)
		{
			// Make sure the CTA image is proper
			Refresh();
			if (_cta != null)
			{
				_cta.RefreshContainer();			
			}			
		}

		private void OnAppUserInfoChanged(AppUserInfo.AppUserInfoKeyType keyUpdated)
		{
			switch(keyUpdated)
			{
				case AppUserInfo.AppUserInfoKeyType.CityHallLevel:
					Refresh();
					break;
				default:
					break;
			}
		}

		void HandleOnExpansionAdded(int expansionId)
		{
			// Only the expansion this cell requires can change its lock state, so other expansions
			// are ignored.
			if (expansionId == Cell.RequiredExpansionId)
			{
				Refresh();
			}
		}

		void OnOrderDelivered()
		{
			// The manager raises this event for deliveries on any cell, so cells without an order
			// set skip the refresh.
			if (!CellHasRepairOrderSet)
			{
				return;
			}

			Refresh();
		}

		void OnStorageChanged()
		{
			Refresh();
		}
		#endregion
		#region State Machine

		private const string kAnimatorControllerName = "RepairOrderSetStateMachine";
		
		private const string kAnimatorStateIsLocked = "IsLocked";
		private const string kAnimatorStateReadyToDeliver = "ReadyToDeliver";
		private const string kAnimatorStateReadyToDeliverPartial = "ReadyToDeliverPartial";
		private const string kAnimatorStateConfigured = "Configured";

		private const string kAnimatorSubStateUnderConstruction = "underConstruction";
		private const string kAnimatorSubStateStartUpgrade = "constructionComplete";
		private const string kAnimatorSubStateUpgradeComplete = "delete";

		private void SetupStateMachine()
		{
			_animator = gameObject.GetOrAddComponent<Animator>();
			// Instantiate gives each cell its own copy of the controller loaded from Resources.
			_animator.runtimeAnimatorController = Instantiate(Resources.Load<RuntimeAnimatorController>(kAnimatorControllerName)) as RuntimeAnimatorController;

			var behaviours = _animator.GetBehaviours<RepairOrderSetStateMachineBehaviour>();
			for (var i = 0; i < behaviours.Length; i++)
			{
				// Each RepairOrderSetStateMachineBehaviour in the controller gets a reference back
				// to this component and to the SelectableObject.
				behaviours[i].SelectableObject = GetComponent<SelectableObject>();
				behaviours[i].RepairOrderSetBehaviour = this;
			}

			var stateMachineAdapter = this.GetOrAddComponent<AnimatorStateMachineAdapter>();
			// Entering "delete" is the only link from Upgrade to Cell.Upgrade.
			stateMachineAdapter.AddAnimatorStateCallback(kAnimatorSubStateUpgradeComplete, AnimatorStateEventBitmask.StateEnter, OnUpgradeFlowComplete);
		}

		private void CleanupStateMachine()
		{
			this.RemoveComponent<AnimatorStateMachineAdapter>();

			this.RemoveComponent<Animator>();
			_animator = null;
		}

		public bool CanUpgrade()
		{
			return Cell.CanUpgrade(this);
		}

		public void Upgrade(Action callback)
		{
			// Every animator in the hierarchy, including this one, is changed only where it has
			// the matching bool parameter. underConstruction false plus constructionComplete true
			// starts the finishing animation.
			var animators = GetComponentsInChildren<Animator>();
			for (int i = 0; i < animators.Length; i++)
			{
				if (animators[i].HasParameterOfType(kAnimatorSubStateUnderConstruction, AnimatorControllerParameterType.Bool))
				{
					animators[i].SetBool(kAnimatorSubStateUnderConstruction, false);
				}

				if (animators[i].HasParameterOfType(kAnimatorSubStateStartUpgrade, AnimatorControllerParameterType.Bool))
				{
					animators[i].SetBool(kAnimatorSubStateStartUpgrade, true);
				}
			}

			// A second Upgrade call before "delete" is reached replaces the earlier callback.
			_upgradeCompleteCallback = callback;
		}

		private void OnUpgradeFlowComplete()
		{
			// Trigger the upgrade of the cell once the upgrade animation has completed.
			Cell.Upgrade(this, this);

			// Fire the callback to track user info.
			if (_upgradeCompleteCallback != null)
			{
				_upgradeCompleteCallback();
				// Clearing the callback makes it run once per upgrade.
				_upgradeCompleteCallback = null;
			}
		}

		public void ShowCTA(string stateName, ICTATap listener)
		{
			if (_cta != null)
			{
				_cta.ShowTappableCTAForState(stateName, listener);
			}
		}

		public void HideCTA()
		{
			if (_cta != null)
			{
				_cta.HideCTA();
			}
		}

		private void Refresh()
		{
			// CanStartOrderSet keeps repeated refreshes from starting an order set that has
			// already started.
			if (CellHasRepairOrderSet)
			{
				// Start the repair order set if it's not already started.
				if (Cell.CanStartOrderSet())
				{
					Cell.StartOrderSet();
				}
			}

			RefreshAnimatorState();
		}

		private void RefreshAnimatorState()
		{
			// This guard covers refreshes that arrive before SetupStateMachine or after
			// CleanupStateMachine.
			if (_animator == null)
			{
				return;
			}

			var animators = GetComponentsInChildren<Animator>();
			for (int i = 0; i < animators.Length; i++)
			{
				if (animators[i].HasParameterOfType(kAnimatorSubStateUnderConstruction, AnimatorControllerParameterType.Bool))
				{
					// Child animators show the under-construction look only while the cell is
					// unlocked.
					animators[i].SetBool(kAnimatorSubStateUnderConstruction, !IsLocked);
				}
			}

			_animator.SetBool(kAnimatorStateIsLocked, IsLocked);
			_animator.SetBool(kAnimatorStateReadyToDeliver, IsReadyToDeliver);
			_animator.SetBool(kAnimatorStateReadyToDeliverPartial, IsReadyToDeliverPartial);
			// Configured is set only after the other flags are written.
			_animator.SetBool(kAnimatorStateConfigured, true);
		}

		#endregion
	}
}
