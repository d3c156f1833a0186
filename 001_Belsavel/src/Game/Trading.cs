/*
 * Binds a trade marketplace cell on the board to an Animator state machine. TradingCellModel
 * derives the cell's locked state from the city hall level and its ready-to-collect state from the
 * side shop. These two values are written to the Animator as bool parameters whenever the city
 * hall level or the side shop changes. Each state's StateMachineBehaviour holds a back-reference
 * to the cell behaviour and subscribes to its OnTapped event only while that state is active.
 * Depending on the state, a tap opens the locked dialog or the trading dialog, and the
 * ready-to-collect state also shows a call-to-action.
 */
using System;
using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.Currency;
using Belsavel.Game.Items;
using Belsavel.Game.Trade;
using Belsavel.UI;
using UnityEngine;
using Belsavel.Items;

namespace Belsavel.Game
{
	/// <summary>
	/// Awake reads the Cell component from the same GameObject, so this behaviour needs a Cell
	/// beside it.
	/// </summary>
	[RequireComponent(typeof(Cell))]
	public class TradingCellBehaviour : MonoBehaviour
	{

		/// <summary>
		/// The empty delegate lets OnTapped be raised with no subscribers.
		/// </summary>
		public event Action OnTapped = () => {};
		/// <summary>
		/// Returns null when the board has no marketplace-category cell or when that cell has no
		/// live Cell object. Otherwise it gets or adds the TradingCellBehaviour on that cell.
		/// </summary>
		public static TradingCellBehaviour GetDefaultCellBehaviour()
		{
			ICellMessage cellMessage = GameContextModel<BoardMessage, SharedBoard>.Instance.GetCellsWithItemCategory((int)AppItem.ItemCategory.Trade, AppItem.ITEM_SUBCATEGORY_MARKET_PLACE).GetFirst();

			if(cellMessage == null)
			{
				return null;
			}

			Cell cellBehavior = Cell.GetCellWithCellId(cellMessage.BaseCell.cellId);

			if(cellBehavior == null) {
				return null;
			}
			return cellBehavior.GetRequiredComponent<TradingCellBehaviour>();
		}

        /// <summary>
        /// These names must match the resource name and the bool parameters defined in the loaded
        /// animator controller.
        /// </summary>
        const string kAnimatorStateMachineName = "TradingStateMachine";
		const string kLockedStateName = "Locked";
        const string kIdleStateName = "Idle";
        const string kReadyToCollectStateName = "ReadyToCollect";

        Cell _cell;
        Animator _animator;

        public TradingCellModel _model;
        CTATappableBehaviour _cta;

		void Awake() {
			_cell = gameObject.GetRequiredComponent<Cell>();
			_cell.CellItemLoaded += HandleCellItemLoaded;

			AppUserInfo.OnAppUserInfoChanged += HandleAppUserInfoChanged;
            UserSideShop.OnUserSideShopUpdated += RefreshAnimatorState;

            // The model must exist before RefreshAnimatorState runs at the end of Awake.
            _model = new TradingCellModel(_cell.ItemId);

			_animator = gameObject.GetOrAddComponent<Animator>();
			// The loaded controller is instantiated and the copy is assigned, rather than the
			// resource itself.
			_animator.runtimeAnimatorController = Instantiate((RuntimeAnimatorController)Resources.Load(kAnimatorStateMachineName)) as RuntimeAnimatorController;
			// Each state behaviour needs this back-reference before a state fires OnStateEnter and
			// subscribes to OnTapped.
			foreach (var behaviour in _animator.GetBehaviours<TradingStateMachineBehaviour>()) {
               behaviour.TradingCellBehaviour = this;
            }

			RefreshAnimatorState();
		}

		void OnDestroy() {
			_cell.CellItemLoaded -= HandleCellItemLoaded;

			AppUserInfo. OnAppUserInfoChanged -= HandleAppUserInfoChanged;
            UserSideShop.OnUserSideShopUpdated -= RefreshAnimatorState;
		}

		void HandleCellItemLoaded(Cell sender) {
            CTA.RefreshContainer();
		}

		void HandleAppUserInfoChanged(AppUserInfo.AppUserInfoKeyType keyType) {
			// Only city hall level changes can flip the locked flag, so other user-info keys are
			// ignored.
			if (keyType == AppUserInfo.AppUserInfoKeyType.CityHallLevel) {
				RefreshAnimatorState();	
			}
		}

		void RefreshAnimatorState() {
			_animator.SetBool(kLockedStateName, _model.IsLocked);
            _animator.SetBool(kReadyToCollectStateName, _model.IsReadyToCollect);
		}
        
        public int ItemId {
			get { return _model.ItemId; }
		}

        CTATappableBehaviour CTA
        {
            // Gets or adds the component on first use and caches it in _cta.
            get { return _cta ?? (_cta = this.GetOrAddComponent<CTATappableBehaviour>()); } 
        }

        public Transform CTATransform {
            // Reads _cta directly, so it depends on CTA having been accessed first.
            get { return _cta.CTATransform; }
        }

        public void ShowCTA(string stateName)
        {
            CTA.ShowTappableCTAForState(stateName, this.gameObject);
        }

        public void HideCTA()
        {
            CTA.HideCTA();
        }

		void OnObjectTapEnded(Belsavel.InputHandling.TappableObject tappableObject) {
			OnTapped();
		}
	}

	public class TradingIdleStateMachineBehaviour : TradingStateMachineBehaviour
	{
		/// <summary>
		/// The tap handler is attached only while this state is active, so only the current state
		/// reacts to a tap.
		/// </summary>
		public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
			TradingCellBehaviour.OnTapped += HandleTap;
		}

		public override void OnStateExit (Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
			TradingCellBehaviour.OnTapped -= HandleTap;
		}

		void HandleTap() {
			TradingViewController.Present(new TradingViewController(), ViewPresentation.Immediate);
		}
	}

	public class TradingReadyToCollectStateMachineBehaviour : TradingStateMachineBehaviour
	{
		private const string kReadyToCollectCTA = "TradingReadyToCollect";

        public override void OnStateEnter (Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
			TradingCellBehaviour.OnTapped += HandleTap;
            // The call-to-action is visible only while the animator stays in this state.
            TradingCellBehaviour.ShowCTA(kReadyToCollectCTA);
		}
		
		public override void OnStateExit (Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
			TradingCellBehaviour.OnTapped -= HandleTap;
            TradingCellBehaviour.HideCTA();
		}
		
		void HandleTap() {
			TradingViewController.Present(new TradingViewController(), ViewPresentation.Immediate);
		}
	}

    public class TradingLockedStateMachineBehaviour : TradingStateMachineBehaviour
    {
        public override void OnStateEnter (Animator animator, AnimatorStateInfo animatorStateInfo, int layerIndex)
        {
            TradingCellBehaviour.OnTapped += HandleTap;
        }

        public override void OnStateExit (Animator animator, AnimatorStateInfo animatorStateInfo, int layerIndex)
        {
            TradingCellBehaviour.OnTapped -= HandleTap;
        }

        void HandleTap()
        {
            var itemToBeUnlocked = ItemFactory.LoadById<IAppItem>(TradingCellBehaviour.ItemId);

            // The unlock dialog opens only when the item loaded for this cell's id is valid.
            if (itemToBeUnlocked.IsValid())
            {
                TradingLockedViewController.Present(new TradingLockedViewController(itemToBeUnlocked));
            }
        }
    }

	/// <summary>
	/// Base for the state behaviours. TradingCellBehaviour.Awake sets the back-reference on each
	/// one.
	/// </summary>
	public class TradingStateMachineBehaviour : StateMachineBehaviour
	{
		public TradingCellBehaviour TradingCellBehaviour { get; set; }
	}

    public class TradingCellModel
	{
		public TradingCellModel(int itemId) {
			ItemId = itemId;
		}
		
		public int ItemId { get; private set; }
		
		public int RequiredCityHallLevel {
			// Loads the item each time it is read, so no value is cached.
			get {
				return ItemFactory.LoadById<IAppItem>(ItemId).RequiredCityHallLevel;
			}
		}
		
		public bool IsLocked {
			get {
				// For example, a city hall level of 3 against a required level of 5 means the cell
				// is locked.
				return GameContextModel<AppUserInfoMessage, AppUserInfo>.Instance.CityHallLevel < RequiredCityHallLevel;	
			}
		}

        public bool IsReadyToCollect {
            get {
                return GameContextModel<SideShopMessage, Game.Trade.UserSideShop>.Instance.HasSaleItemsReadyToCollect();
            }
        }
	}
}
