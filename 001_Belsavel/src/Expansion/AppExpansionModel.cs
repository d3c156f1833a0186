/*
 * Tracks one expansion from its purchase requirements to completion, tying it to a quest whose
 * tasks define the parts and coins still owed. Starting an expansion creates a timed user
 * expansion marked ready to finish. The commit that records the expansion change event and
 * broadcasts it waits until the linked quest is complete, either at once or through the quest
 * completion handler. After commit and maturity, a tap moves the expansion into its expanding
 * state. The part list is built lazily from quest progress and cached until Reset, and CleanUp
 * must be called to release the quest event subscription taken in the constructor.
 */
using Belsavel.CellBoard;
using Belsavel.CellBoard.ChangeEvents;
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.GameContext;
using Belsavel.Currency;
using Belsavel.Events;
using Belsavel.Items;
using Belsavel.Quests;
using System.Collections.Generic;
using Belsavel.Game;
using Belsavel.Game.ChangeEvents;

namespace Belsavel.Expansion
{
	public class AppExpansionModel : ExpansionModel
	{
		/// <summary>
		/// Lazily built cache of outstanding parts. Null means ExpansionItems will rebuild it from
		/// quest progress on its next access.
		/// </summary>
		private ConstructablePartList _partsNeeded;
		private AppExpansionMessage _appExpansionMessage;
		/// <summary>
		/// Set when a user expansion has started but its change event has not yet been recorded.
		/// The first commit clears it, so the event is added and broadcast only once.
		/// </summary>
		private bool _userExpansionNeedsCommit;

		/// <summary>
		/// Starts as a NullQuest and is replaced in the constructor by the quest the datasource
		/// links to this expansion.
		/// </summary>
		protected IQuest QuestMessage = new NullQuest ();

		public AppExpansionModel (IExpansionMessage expansionMessage, IExpansionFeatureDatasource datasource) : base (expansionMessage, datasource)
		{
			// Subscribes to a static event, which keeps a reference to this model until CleanUp
			// removes the handler.
			QuestManager.OnQuestComplete += HandleQuestComplete;
			QuestMessage = AppDatasource.QuestForExpansion (ExpansionId);

			// Looked up by expansion id and may be null, which the requirement properties treat as
			// a requirement of zero.
			_appExpansionMessage = GameContextModel<ExpansionDictionaryMessage,AppExpansionList>.Instance.GetExpansionById (ExpansionId);
		}

		public AppExpansionMessage AppExpansionMessage { 
			get {
				return _appExpansionMessage;
			}
		}

		public override void CleanUp()
		{
			QuestManager.OnQuestComplete -= HandleQuestComplete;
		}

		public void Reset ()
		{
			_partsNeeded = null;
		}

		public override bool CanStartUserExpansion ()
		{
			bool fromParent = base.CanStartUserExpansion ();
			if (!fromParent) {
				// Abort if parent class returns no.
				return false;
			}

			// An expansion cannot start while any quest-defined part or coin amount is still
			// outstanding.
			if (ExpansionItems.NeedsParts) {
				return false;
			}

			return true;
		}

		public override void StartUserExpansion ()
		{
			// The mature time is the current time plus the expansion's duration. For example, a
			// duration of 3600 started at 1000 matures at 4600.
			long maturity = ExpansionMessage.maturity + TimeUtils.Now;
			_userExpansion = new UserExpansionMessage (ExpansionId, maturity);
			SetupNewUserExpansion (_userExpansion);

			_datasource.AddUserExpansion (_userExpansion);
			_userExpansionNeedsCommit = true;

			// If the linked quest is already done, the commit happens now; otherwise
			// HandleQuestComplete commits later.
			if (QuestMessage.IsComplete) {
				CommitUserExpansion ();
			}
		}
		/// <summary>
		/// Commits the user expansion.
		/// Currently we are tracking commit based on quest completion to coincide with the completion of timer and quest for an expansion.
		/// _userExpansionNeedsCommit ensures we only register the commit one time.
		/// </summary>
		protected void CommitUserExpansion ()
		{
			// Commit only if we need to.
			if (_userExpansionNeedsCommit) {
				_userExpansionNeedsCommit = false;

				// Add change event here and broadcast
				var addExpansionEvent = new AddExpansionChangeEventMessage (ExpansionId, false);
				// When matureTime holds the value set in StartUserExpansion, subtracting the
				// duration recovers the start time: with the numbers above, 4600 - 3600 gives
				// 1000.
				addExpansionEvent.ChangeEventMessage.time = _userExpansion.matureTime - ExpansionMessage.maturity;
				Singleton<ChangeEventController>.Instance.AddChangeEvent (addExpansionEvent);

				EventManager.Broadcast<ExpandBlockEvent> (new ExpandBlockEvent (ExpansionId));
				CoreLoopTrackUtils.LogCore ("GameActions", "Tap", "Expansion", "Expand", ExpansionId.ToString(), string.Empty, string.Empty);
			}
		}

		private void HandleQuestComplete (IQuest quest)
		{
			// Only a quest whose reward unlocks this expansion triggers the commit, and the commit
			// itself ignores repeats.
			if (quest.GetData().rewardUnlockExpansionId == ExpansionId) {
				this.CommitUserExpansion ();
			}
		}

		protected override void SetupNewUserExpansion (UserExpansionMessage newUserExpansion)
		{
			// The state is set before the base setup runs.
			newUserExpansion.ExpansionState = (UserExpansionMessage.UserExpansionState)AppUserExpansionState.READY_TO_FINISH;
			base.SetupNewUserExpansion (newUserExpansion);
		}

		public bool ExpansionCommitted {
			get {
				// Also true before any user expansion has been started, because the flag starts
				// false.
				return !_userExpansionNeedsCommit;
			}
		}

		public int RequiredPopulation {
			get {
				return _appExpansionMessage == null ? 0 : _appExpansionMessage.requiredPopulation;
			}
		}

		public int RequiredCityHallLevel {
			get {
				return _appExpansionMessage == null ? 0: _appExpansionMessage.requiredCityHallLevel;
			}
		}

		public ConstructablePartList ExpansionItems {
			get {
				if (_partsNeeded != null) {
					return _partsNeeded;
				}
			
				_partsNeeded = new ConstructablePartList ();
			
				// progress may be null when the quest has no recorded progress; each task then
				// counts as having zero progress.
				QuestProgressMessage progress = GameContextModel<SharedQuestProgressMapMessage,QuestProgressDictionary>.Instance.GetProgressForQuest (QuestMessage.Id);
				foreach (var task in QuestMessage.Tasks) {
					if (task.GetTaskType () == QuestTaskType.QuestTaskSpendInventoryItems) {
						var qt = task.GetData ();
						int itemId = 0;
						int progressValue = 0;
						if (progress != null) {
							progressValue = (int)progress.GetProgressForTaskIndex (task.TaskIndex);
						}
						// The remaining amount is the task target minus progress. For example, a
						// target of 10 with 4 already spent gives 6.
						int remainingPartAmount = qt.value - progressValue;
						if (qt.criteria.Length > 0) {
							itemId = qt.criteria [0].itemId;
						}
						
						// Tasks with no criteria, or whose first criterion has an item id of zero,
						// add no part.
						if (itemId > 0) {
							_partsNeeded.AppendPart (itemId, remainingPartAmount);
						}
					} else if (task.GetTaskType () == QuestTaskType.QuestTaskSpendCoins) {
						int progressValue = 0;
						if (progress != null) {
							progressValue = (int)progress.GetProgressForTaskIndex (task.TaskIndex);
						}
						// A coin task becomes a coin currency part for the same
						// target-minus-progress amount.
						_partsNeeded.AppendCurrencyPart (CurrencyType.COIN, task.GetData ().value - progressValue);
					}
				}
			
				return _partsNeeded;
			}
		}

		public int BuyAllMissingPartsFavorCost {
			get {
				return ExpansionItems.BuyAllCost;
			}
		}

		public bool ExpansionNeedsClick {
			get {
				if (_userExpansion == null) {
					return true;
				}
			
				// Also true when no user expansion exists yet.
				return _userExpansion.ExpansionState == (UserExpansionMessage.UserExpansionState)AppUserExpansionState.READY_TO_FINISH;
			}
		}
		
		public IAppExpansionFeatureDatasource AppDatasource {
			get {
				// Throws InvalidCastException if the datasource given to the constructor does not
				// implement IAppExpansionFeatureDatasource.
				return (IAppExpansionFeatureDatasource)_datasource;
			}
		}

		#region tap to finish expansion

		private bool CanTapToFinishExpansion ()
		{
			if (_userExpansion == null) {
				return false;
			}
			if (_userExpansionNeedsCommit) {
				return false;
			}
			// Finishing by tap needs a user expansion that is started, committed and mature, and
			// still in the ready-to-finish state.
			return _userExpansion.IsMature () && _userExpansion.ExpansionState == (UserExpansionMessage.UserExpansionState)AppUserExpansionState.READY_TO_FINISH;
		}
		
		public bool TapToFinishExpansion ()
		{
			if (!CanTapToFinishExpansion ()) {
				return false;
			}
			// Moving to EXPANDING makes later taps fail the ready-to-finish check.
			_userExpansion.ExpansionState = (UserExpansionMessage.UserExpansionState)AppUserExpansionState.EXPANDING;
			ClickToFinishExpansionChangeEventMessage changeEvent = new ClickToFinishExpansionChangeEventMessage (ExpansionId);
			
			Singleton<ChangeEventController>.Instance.AddChangeEvent (changeEvent);
			
			EventManager.Broadcast<ExpandHaveEvent> (new ExpandHaveEvent (ExpansionId));
			return true;
		}

		#endregion

		public bool BuyAllMissingParts ()
		{
			// Buying everything is refused while any part is still locked, and then again if the
			// user cannot afford the favor cost.
			if (!ExpansionItems.AllPartsUnlocked) {
				return false;
			}

			int favorCost = BuyAllMissingPartsFavorCost;
			if (!LegacyCurrencyManagerFactory.GetCurrencyManager().CheckIfUserCanAfford(favorCost, CurrencyType.FAVOR)) {
				return false;
			}

			// The change event is built from the parts before the favor is spent and the parts are
			// granted.
			var changeEventMessage = ExpansionItems.CreateBuyAllItemsChangeEventMessage (AppBuyAllItemsChangeEventSource.EXPANSION, ExpansionId);
			Singleton<ChangeEventController>.Instance.AddChangeEvent (changeEventMessage);
			LegacyCurrencyManagerFactory.GetCurrencyManager().SpendCurrency(favorCost, CurrencyType.FAVOR);

			int coinAmount = 0;
			var converter = CurrencyPackageConverterFactory.GetCurrencyPackageConverter ();
			for (int i = 0; i < ExpansionItems.Count; i++) {
				ConstructablePart part = ExpansionItems[i];
				if (part.IsCurrency && CellBoardItemManager.Instance.GetCurrencyType (part.PartId) == CurrencyType.COIN) {
					// Only coin parts are counted, converting the unmet quantity for the coin flow
					// log. For example, 500 needed with 200 toward progress converts 300 coins.
					coinAmount += converter.RewardAmountForCurrency (part.QuantityNeeded - part.QuantityTowardProgress, CurrencyType.COIN);
				}
			}
			if (coinAmount > 0) {
				var message = "ExpansionBuyCoins";
				int amt = coinAmount;
				List<int> items = new List<int>(new int[] {ExpansionId});
				CoinFlowTrackUtils.LogCoinflow (true, message, items, null, string.Empty, 0, amt);
			}

			// Granting comes last, after the change event and the logging have read the part
			// quantities.
			ExpansionItems.GrantAll ();

			return true;
		}

		public override int FertilizeCost {
			get {
				int fertilizeCost = _expansionMessage.BaseExpansion.fertilizeCost;
				// The base cost is prorated by the full maturity and by the time still left, both
				// truncated to int.
				fertilizeCost = CurrencyConverterFactory.GetFactory().ProratedFertilizeCost ((int)Maturity, fertilizeCost, (int)TimeLeft, 1);
				return fertilizeCost;
			}
		}
	}
}
