/*
 * Keeps running totals of population, mastery stars, mastered businesses and their tiles, business
 * container revenue and unconnected buildings for a city-building board, and turns them into
 * change events. The current board's totals are kept up to date by static event handlers that add
 * or subtract each building's contribution as it gains or loses a road connection, is removed, or
 * has items slotted in or out. RefreshSummaries rebuilds the other boards' share from the summary
 * data, which is grouped by summary key. For the current board, adds and removes must stay mirror
 * images so that each pair nets to zero. Population and mastery star changes are summed over a
 * frame, and LateUpdate raises at most one event per frame for each.
 */
using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.Core.Protobuf;
using Belsavel.Game;
using Belsavel.Game.Items;
using Belsavel.Items;
using Belsavel.Summaries;
using Belsavel.Events;

namespace Belsavel.Game
{
	/// <summary>
	/// Each CalculatedSummaryProperty keeps two parts: CurrentBoardValue, which the handlers change
	/// in place, and OtherBoardsValue, which RefreshSummaries resets and then rebuilds.
	/// </summary>
	public class AppItemSummaries : ItemSummaries<AppItemSummaries>
	{		
		// Summary keys
		const string SUMMARY_KEY_HOUSES = "houses";
		/// <summary>
		/// These keys are matched against BoardItemSummaryMessage.summaryKey in RefreshSummaries.
		/// An entry with any other key is dropped.
		/// </summary>
		const string SUMMARY_KEY_HOUSE_CONTAINERS = "hcontainers";
		const string SUMMARY_KEY_BUSINESSES = "businesses";
		const string SUMMARY_KEY_BUSINESS_CONTAINERS = "bcontainers";
		const string SUMMARY_KEY_CIVIC = "civic";
		const string SUMMARY_KEY_LANDMARK = "landmark";
		const string SUMMARY_KEY_UNCONNECTED = "unconnected";
		const string SUMMARY_KEY_OTHER = "other";
		
		/// <summary>
		/// The events are static, so listeners subscribe on the class rather than on an instance.
		/// LateUpdate raises them with no arguments, so listeners read the new totals from the
		/// properties.
		/// </summary>
		public static S8Event OnPopulationChanged = new S8Event();
		public static S8Event OnMasteryStarsChanged = new S8Event();
		
		/// <summary>
		/// Maps an item id to how many copies of it the other boards hold, summed over every
		/// summary category. It stays null until RefreshSummaries gets past its early return,
		/// because that is the only place it is created.
		/// </summary>
		public System.Collections.Generic.Dictionary<int, int> OtherBoardsItemCount;
		
		private CalculatedSummaryProperty _population = new CalculatedSummaryProperty();
		public CalculatedSummaryProperty Population
		{
			get
			{
				return _population;
			}
		}
		
		private CalculatedSummaryProperty _masteryStars = new CalculatedSummaryProperty();
		public CalculatedSummaryProperty MasteryStars
		{
			get
			{
				return _masteryStars;
			}
		}	
		
		private CalculatedSummaryProperty _masteredBusinessesTileCount = new CalculatedSummaryProperty();
		public CalculatedSummaryProperty MasteredBusinessesTileCount
		{
			get
			{
				return _masteredBusinessesTileCount;
			}
		}

		private CalculatedSummaryProperty _masteredBusinessesCount = new CalculatedSummaryProperty();
		public CalculatedSummaryProperty MasteredBusinessesCount
		{
			get
			{
				return _masteredBusinessesCount;
			}
		}

		private CalculatedSummaryProperty _businessContainerRevenueAmount = new CalculatedSummaryProperty();
		public CalculatedSummaryProperty BusinessContainerRevenueAmount
		{
			get
			{
				return _businessContainerRevenueAmount;
			}
		}

		private CalculatedSummaryProperty _unconnectedBuildingCount = new CalculatedSummaryProperty();
		public CalculatedSummaryProperty UnconnectedBuildingCount
		{
			get
			{
				return _unconnectedBuildingCount;
			}
		}

		/// <summary>
		/// These sum the deltas that OnValueChanged reports during a frame. For example, +5
		/// followed by -5 leaves 0, and LateUpdate then raises no event.
		/// </summary>
		private int _populationDeltaCurrentFrame = 0;
		private int _masteryStarDeltaCurrentFrame = 0;
		
		/// <summary>
		/// All subscriptions are made here and removed in OnDestroy. The handlers are hooked to
		/// static events, so without that removal a destroyed instance would still be called.
		/// </summary>
		void Start()
		{
			AppCell.CellConnectivityChanged += HandleOnCellConnectivityChanged;
			AppCell.CellConnectivitySet += HandleOnCellConnectivitySet;
			ContainerModel.OnContainerItemAddedToSlot += HandleOnContainerItemAddedToSlot;
			ContainerModel.OnContainerItemRemovedFromSlot += HandleOnContainerItemRemovedFromSlot;
			BoardManager.OnCellRemovedFromBoard += HandleOnCellRemovedFromBoard;
			BusinessModel.OnBusinessMasteryStarsIncreased += HandleOnBusinessMasteryStarsIncreased;
			BoardManager.OnBoardDestroyed += HandleOnBoardDestroyed;
			NeedNoRoadConnectionCellBehaviour.NeedNoRoadConnectionCellAdded += HandleOnNeedNoRoadConnectionCellAdded;
			Population.OnValueChanged += HandleOnPopulationSummaryValueChanged;
			MasteryStars.OnValueChanged += HandleOnMasteryStarsSummaryValueChanged;
		}
		
		/// <summary>
		/// Mirrors every subscription made in Start. The base OnDestroy runs last, after the
		/// handlers are detached.
		/// </summary>
		protected override void OnDestroy()
		{
			AppCell.CellConnectivityChanged -= HandleOnCellConnectivityChanged;
			AppCell.CellConnectivitySet -= HandleOnCellConnectivitySet;
			ContainerModel.OnContainerItemAddedToSlot -= HandleOnContainerItemAddedToSlot;
			ContainerModel.OnContainerItemRemovedFromSlot -= HandleOnContainerItemRemovedFromSlot;
			BoardManager.OnCellRemovedFromBoard -= HandleOnCellRemovedFromBoard;
			BusinessModel.OnBusinessMasteryStarsIncreased -= HandleOnBusinessMasteryStarsIncreased;
			BoardManager.OnBoardDestroyed -= HandleOnBoardDestroyed;
			NeedNoRoadConnectionCellBehaviour.NeedNoRoadConnectionCellAdded -= HandleOnNeedNoRoadConnectionCellAdded;
			Population.OnValueChanged -= HandleOnPopulationSummaryValueChanged;
			MasteryStars.OnValueChanged -= HandleOnMasteryStarsSummaryValueChanged;
		
			base.OnDestroy();
		}
		
		// Is the proper time to send the event since this will do final resolve of our population/mastery changes
		void LateUpdate()
		{
			// A frame whose changes cancel out, such as a house removed and another with the same
			// population added, sends nothing here.
			if (_populationDeltaCurrentFrame != 0) 
			{
				OnPopulationChanged.Invoke();
				_populationDeltaCurrentFrame = 0;
			}
				
			if (_masteryStarDeltaCurrentFrame != 0) 
			{
				OnMasteryStarsChanged.Invoke();
				_masteryStarDeltaCurrentFrame = 0;
			}
		}
		
		/// <summary>
		/// Zeroes only the current board's part of each property; the values from other boards are
		/// kept. The deltas are cleared after the resets, so any delta recorded earlier in the
		/// frame is dropped and LateUpdate raises no event for it, including one from these resets
		/// if they report one.
		/// </summary>
		private void HandleOnBoardDestroyed()
		{
			Population.CurrentBoardValue = 0;
			MasteryStars.CurrentBoardValue = 0;
			MasteredBusinessesTileCount.CurrentBoardValue = 0;
			MasteredBusinessesCount.CurrentBoardValue = 0;
			BusinessContainerRevenueAmount.CurrentBoardValue = 0;
			UnconnectedBuildingCount.CurrentBoardValue = 0;
			
			_populationDeltaCurrentFrame = 0;
			_masteryStarDeltaCurrentFrame = 0;
		}

		/// <summary>
		/// Receives the message of the item put into the slot, and the sender is not read. Houses
		/// add their population and businesses go through the full business add. Any other item
		/// type changes nothing.
		/// </summary>
		private void HandleOnContainerItemAddedToSlot(AppCellMessage appCellMessage, AppCellMessage sender)
		{
			if (appCellMessage.IsHouse())
			{
				UpdatePopulationItemAdded(appCellMessage);
			}
			else if (appCellMessage.IsBusiness())
			{
				UpdateBusinessItemAdded(appCellMessage);
			}
		}
		
		/// <summary>
		/// For a house inside a house container, the removed item's own population is subtracted.
		/// Otherwise the sender's population from GetPopulation is subtracted. A removed business
		/// is handled as fully mastered with the largest order count in the schedule. That takes
		/// away the stars for that count, one mastered business and its tile count.
		/// </summary>
		private void HandleOnContainerItemRemovedFromSlot(IAppItem appItem, AppCellMessage sender)
		{
			if (appItem.IsHouse)
			{
				if (sender.IsHouseContainer())
				{
					UpdatePopulationItemRemoved(appItem);
				}
				else
				{
					UpdatePopulationItemRemoved(sender);
				}
			}
			else if (appItem.IsBusiness)
			{
				UpdateBusinessItemRemoved(appItem, MasteryStarUtils.GetMaxNumberOfOrdersFromMasteryStarsSchedule(), true);
			}
		}
		
		/// <summary>
		/// Cells that are being built or are under construction are ignored, so they count only
		/// once they are finished.
		/// </summary>
		private void HandleOnCellConnectivitySet(AppCell cell)
		{
			if (cell.IsInBuildState || cell.IsUnderConstruction())
			{
				return;
			}
			
			var appCellMessage = cell.CellInfo as AppCellMessage;
			var hasCellBeenDragged = cell.IsRoadConnected;
			
			// A connected cell adds its full contribution through UpdateRoadConnectedCellAdded. An
			// unconnected building of one of the six listed kinds adds only to the unconnected
			// count.
			if (hasCellBeenDragged)
			{
				UpdateRoadConnectedCellAdded(cell);
			}
			else if (appCellMessage.IsBusiness() || 
			         appCellMessage.IsBusinessContainer() || 
			         appCellMessage.IsCivicBuilding() || 
			         appCellMessage.IsLandmark() || 
			         appCellMessage.IsHouse() ||
			         appCellMessage.IsHouseContainer())
			{
				UpdateUnconnectedBuildingAdded(appCellMessage);
			}
		}

		/// <summary>
		/// Moves a building between the connected totals and the unconnected count. Each branch
		/// changes one side and reverses the other, so a building is never counted on both sides. A
		/// cell of any other kind changes nothing.
		/// </summary>
		private void HandleOnCellConnectivityChanged(AppCell cell)
		{
			if (cell.IsInBuildState || cell.IsUnderConstruction())
			{
				return;
			}
			
			var appCellMessage = cell.CellInfo as AppCellMessage;
			var isCurrentlyRoadConnected = cell.IsRoadConnected;
			
			if (isCurrentlyRoadConnected)
			{	
				// Update road connected count
				
				if (appCellMessage.IsHouse() || appCellMessage.IsHouseContainer())
				{
					UpdatePopulationItemAdded(appCellMessage);
					UpdateUnconnectedBuildingRemoved(appCellMessage);
				}
				else if (appCellMessage.IsCivicBuilding())
				{
					UpdateCivicBuildingItemAdded(appCellMessage);
					UpdateUnconnectedBuildingRemoved(appCellMessage);
				}
				else if (appCellMessage.IsLandmark())
				{
					UpdateLandmarkItemAdded(appCellMessage);				
					UpdateUnconnectedBuildingRemoved(appCellMessage);
				}
				else if (appCellMessage.IsBusiness() || appCellMessage.IsBusinessContainer())
				{
					UpdateBusinessItemAdded(appCellMessage);
					UpdateUnconnectedBuildingRemoved(appCellMessage);
				}
			}
			else
			{	// Update unconnected count
				if (appCellMessage.IsHouse() || appCellMessage.IsHouseContainer())
				{
					UpdatePopulationItemRemoved(appCellMessage);
					UpdateUnconnectedBuildingAdded(appCellMessage);					
				}
				else if (appCellMessage.IsCivicBuilding())
				{			
					UpdateCivicBuildingItemRemoved(appCellMessage);						
					UpdateUnconnectedBuildingAdded(appCellMessage);
				}
				else if (appCellMessage.IsLandmark())
				{			
					UpdateLandmarkItemRemoved(appCellMessage);						
					UpdateUnconnectedBuildingAdded(appCellMessage);
				}
				else if (appCellMessage.IsBusiness() || appCellMessage.IsBusinessContainer())
				{
					UpdateBusinessItemRemoved(appCellMessage);					
					UpdateUnconnectedBuildingAdded(appCellMessage);
				}
			}
		}
		
		/// <summary>
		/// Cells that don't need a road are counted as connected at once, whatever IsRoadConnected
		/// says. Cells that still need a road return early and wait for a connectivity event.
		/// </summary>
		private void HandleOnNeedNoRoadConnectionCellAdded(AppCell cell)
		{
			if (cell.IsInBuildState || cell.IsUnderConstruction() || cell.NeedsRoadConnection)
			{
				return;
			}
			
			UpdateRoadConnectedCellAdded(cell);
		}
		
		/// <summary>
		/// Uses the cell's connection state at the moment of removal to decide which tally to undo,
		/// matching the side the connectivity handlers added it to. The code relies on the cell
		/// being an AppCell, because IsRoadConnected is read through the cast.
		/// </summary>
		private void HandleOnCellRemovedFromBoard(Cell cell)
		{
			if (cell.IsInBuildState || cell.IsUnderConstruction())
			{
				return;
			}
			
			var appCellMessage = cell.CellInfo as AppCellMessage;
			var appCell = cell as AppCell;
			var isCurrentlyRoadConnected = appCell.IsRoadConnected;
			
			if (isCurrentlyRoadConnected)
			{
				if (appCellMessage.IsHouse() || appCellMessage.IsHouseContainer())
				{
					UpdatePopulationItemRemoved(appCellMessage);
				}
				else if (appCellMessage.IsCivicBuilding())
				{
					UpdateCivicBuildingItemRemoved(appCellMessage);
				}
				else if (appCellMessage.IsLandmark())
				{
					UpdateLandmarkItemRemoved(appCellMessage);
				}
				else if (appCellMessage.IsBusiness() || appCellMessage.IsBusinessContainer())
				{
					UpdateBusinessItemRemoved(appCellMessage);
				}
			}
			else
			{
				// Undoes UpdateUnconnectedBuildingAdded for the same six building kinds, container
				// slot items included.
				if (appCellMessage.IsBusiness() || 
				    appCellMessage.IsBusinessContainer() || 
				    appCellMessage.IsCivicBuilding() || 
				    appCellMessage.IsLandmark() || 
				    appCellMessage.IsHouse() ||
				    appCellMessage.IsHouseContainer())
				{
					UpdateUnconnectedBuildingRemoved(appCellMessage);
				}
			}
		}
	
		/// <summary>
		/// A gain of zero or less is ignored, so stars are never taken away through this path.
		/// </summary>
		private void HandleOnBusinessMasteryStarsIncreased(int starsGained, Cell cell)
		{
			if (starsGained > 0)
			{
				UpdateBusinessMasteryStarsIncreased(cell, starsGained);
			}
		}
		
		/// <summary>
		/// Only sums the delta. The event itself is raised once per frame in LateUpdate.
		/// </summary>
		private void HandleOnPopulationSummaryValueChanged(int delta)
		{
			_populationDeltaCurrentFrame += delta;
		}
		
		/// <summary>
		/// Unlike OnMasteryStarsChanged, HaveMasteryStarEvent is broadcast right away on every
		/// change, even several times in one frame.
		/// </summary>
		private void HandleOnMasteryStarsSummaryValueChanged(int delta)
		{
			_masteryStarDeltaCurrentFrame += delta;
			EventManager.Broadcast<HaveMasteryStarEvent>(new HaveMasteryStarEvent());
		}
		
		private void UpdatePopulationItemAdded(AppCellMessage appCellMessage)
		{
			Population.CurrentBoardValue += appCellMessage.GetPopulation();
		}
		
		/// <summary>
		/// The message overload takes the value from GetPopulation. The IAppItem overload below
		/// reads the item's Population property directly.
		/// </summary>
		private void UpdatePopulationItemRemoved(AppCellMessage appCellMessage)
		{
			Population.CurrentBoardValue -= appCellMessage.GetPopulation();
		}
		
		private void UpdatePopulationItemRemoved(IAppItem appItem)
		{
			Population.CurrentBoardValue -= appItem.Population;
		}
		
		/// <summary>
		/// Public and null-tolerant, unlike the private business and house helpers. A civic
		/// building adds both its population and its BonusMasteryStars. The removal below subtracts
		/// the same two values, so the pair cancels out.
		/// </summary>
		public void UpdateCivicBuildingItemAdded(AppCellMessage appCellMessage)
		{
			if (appCellMessage == null)
			{
				return;
			}
			
			UpdatePopulationItemAdded(appCellMessage);
			
			MasteryStars.CurrentBoardValue += appCellMessage.GetAppItem().BonusMasteryStars;
		}
		
		public void UpdateCivicBuildingItemRemoved(AppCellMessage appCellMessage)
		{
			if (appCellMessage == null)
			{
				return;
			}
			
			UpdatePopulationItemRemoved(appCellMessage);
			
			MasteryStars.CurrentBoardValue -= appCellMessage.GetAppItem().BonusMasteryStars;
		}

		/// <summary>
		/// Has the same body as the civic version. Landmarks and civic buildings contribute the
		/// same way; only the branch that calls each one differs.
		/// </summary>
		public void UpdateLandmarkItemAdded(AppCellMessage appCellMessage)
		{
			if (appCellMessage == null) {
				return;
			}
			
			UpdatePopulationItemAdded (appCellMessage);
			MasteryStars.CurrentBoardValue += appCellMessage.GetAppItem().BonusMasteryStars;
			
		}
		
		public void UpdateLandmarkItemRemoved(AppCellMessage appCellMessage)
		{
			if (appCellMessage == null) {
				return;
			}
			
			UpdatePopulationItemRemoved (appCellMessage);
			MasteryStars.CurrentBoardValue -= appCellMessage.GetAppItem().BonusMasteryStars;	
		}
		
		/// <summary>
		/// Always adds the cell's mastery level. After that, the branches are exclusive: a mastered
		/// business counts as one mastered business plus its tiles, while a container that isn't
		/// mastered counts each slotted item as a mastered business. For example, a container
		/// holding items of 2 and 4 tiles adds 2 to the count, 6 to the tile count and its
		/// ContainerRevenueAmount to revenue.
		/// </summary>
		private void UpdateBusinessItemAdded(AppCellMessage appCellMessage)
		{
			MasteryStars.CurrentBoardValue += appCellMessage.GetMasteryLevel();

			if (appCellMessage.IsMastered())
			{
				MasteredBusinessesCount.CurrentBoardValue += 1;
				MasteredBusinessesTileCount.CurrentBoardValue += appCellMessage.GetAppItem().CellBoardItem.TileCount;
			}
			else if (appCellMessage.IsBusinessContainer())
			{
				// A container with null itemsInSlots still adds its revenue, but nothing to the
				// mastered counts.
				if (appCellMessage.itemsInSlots != null)
				{
					MasteredBusinessesCount.CurrentBoardValue += appCellMessage.itemsInSlots.Count;
					
					for(int i = 0; i < appCellMessage.itemsInSlots.Count; i++)
					{
						// Each slotted id is loaded through ItemFactory to get its tile count, so
						// slot ids must resolve to items.
						IAppItem appItem = ItemFactory.LoadById<IAppItem>(appCellMessage.itemsInSlots[i]);
						MasteredBusinessesTileCount.CurrentBoardValue += appItem.CellBoardItem.TileCount;
					}
				}

				BusinessContainerRevenueAmount.CurrentBoardValue += appCellMessage.GetAppItem().ContainerRevenueAmount;
			}
		}
		
		/// <summary>
		/// Turns the completed order count into stars with the mastery star schedule, so the amount
		/// removed depends on the schedule rather than on the message. Tiles are subtracted only
		/// when isMastered is true.
		/// </summary>
		private void UpdateBusinessItemRemoved(IAppItem appItem, int numberOfOrdersCompleted, bool isMastered)
		{
			int masteryLevel = MasteryStarUtils.GetMasteryStarsForNumberOfOrdersFromMasteryStarsSchedule(numberOfOrdersCompleted);
			MasteryStars.CurrentBoardValue -= masteryLevel;
			
			if (isMastered)
			{
				MasteredBusinessesCount.CurrentBoardValue -= 1;
				MasteredBusinessesTileCount.CurrentBoardValue -= appItem.CellBoardItem.TileCount;
			}
		}			
		
		/// <summary>
		/// Mirrors the message overload of the business add step for step. Any change to one must
		/// be made to the other, or moving a building on and off a road will slowly shift the
		/// totals.
		/// </summary>
		private void UpdateBusinessItemRemoved(AppCellMessage appCellMessage)
		{
			MasteryStars.CurrentBoardValue -= appCellMessage.GetMasteryLevel();

			if (appCellMessage.IsMastered())
			{
				MasteredBusinessesCount.CurrentBoardValue -= 1;
				MasteredBusinessesTileCount.CurrentBoardValue -= appCellMessage.GetAppItem().CellBoardItem.TileCount;
			}
			else if (appCellMessage.IsBusinessContainer())
			{
				if (appCellMessage.itemsInSlots != null)
				{
					MasteredBusinessesCount.CurrentBoardValue -= appCellMessage.itemsInSlots.Count;
					
					for(int i = 0; i < appCellMessage.itemsInSlots.Count; i++)
					{
						IAppItem appItem = ItemFactory.LoadById<IAppItem>(appCellMessage.itemsInSlots[i]);
						MasteredBusinessesTileCount.CurrentBoardValue -= appItem.CellBoardItem.TileCount;
					}
				}
				
				BusinessContainerRevenueAmount.CurrentBoardValue -= appCellMessage.GetAppItem().ContainerRevenueAmount;
			}
		}
		
		/// <summary>
		/// Adds the gained stars. If the cell reports mastered afterwards, it counts one mastered
		/// business with tiles read from cell.item.ItemInfo.TileCount, a different source than the
		/// CellBoardItem used elsewhere.
		/// </summary>
		private void UpdateBusinessMasteryStarsIncreased(Cell cell, int delta)
		{
			var appCellMessage = cell.CellInfo as AppCellMessage;

			MasteryStars.CurrentBoardValue += delta;
			
			if (appCellMessage.IsMastered())
			{
				MasteredBusinessesCount.CurrentBoardValue += 1;
				MasteredBusinessesTileCount.CurrentBoardValue += cell.item.ItemInfo.TileCount;
			}
		}
		
		// They cleared the road paths, so we have to update the summaries
		private void UpdateRoadConnectedCellAdded(AppCell cell)
		{
			// Runs the same dispatch as the connected branch of HandleOnCellConnectivityChanged
			// but leaves the unconnected count alone. It suits cells that were never counted as
			// unconnected.
			var appCellMessage = cell.CellInfo as AppCellMessage;
			
			// Update population count
			
			if (appCellMessage.IsHouse() || appCellMessage.IsHouseContainer())
			{
				UpdatePopulationItemAdded(appCellMessage);
			}
			else if (appCellMessage.IsCivicBuilding())
			{			
				UpdateCivicBuildingItemAdded(appCellMessage);
			}
			else if (appCellMessage.IsLandmark())
			{			
				UpdateLandmarkItemAdded(appCellMessage);	
			}
			else if (appCellMessage.IsBusiness() || appCellMessage.IsBusinessContainer())
			{
				UpdateBusinessItemAdded(appCellMessage);
			}
		}
		
		/// <summary>
		/// Counts the building itself plus, for house or business containers, each item in its
		/// slots. For example, a container with 2 slotted items adds 3 and a plain house adds 1.
		/// </summary>
		private void UpdateUnconnectedBuildingAdded(AppCellMessage appCellMessage)
		{
			// NOTE: container item count
			if (appCellMessage.IsHouseContainer() || appCellMessage.IsBusinessContainer())
			{
				if (appCellMessage.itemsInSlots != null)
				{
					UnconnectedBuildingCount.CurrentBoardValue += appCellMessage.itemsInSlots.Count;
				}
			}
			
			// NOTE: general item count
			UnconnectedBuildingCount.CurrentBoardValue += 1;
		}
	
		/// <summary>
		/// The exact inverse of UpdateUnconnectedBuildingAdded, so it must be called with the same
		/// message and slot contents to cancel out.
		/// </summary>
		private void UpdateUnconnectedBuildingRemoved(AppCellMessage appCellMessage)
		{
			// NOTE: container item count
			if (appCellMessage.IsHouseContainer() || appCellMessage.IsBusinessContainer())
			{
				if (appCellMessage.itemsInSlots != null)
				{
					UnconnectedBuildingCount.CurrentBoardValue -= appCellMessage.itemsInSlots.Count;
				}
			}
			
			// NOTE: general item count
			UnconnectedBuildingCount.CurrentBoardValue -= 1;
		}

		/// <summary>
		/// Sorts every other board's summary dictionaries into one list per key, then lets each
		/// category method add its share. With no data the method returns before any reset, so the
		/// earlier other-board values and OtherBoardsItemCount stay as they were.
		/// </summary>
		protected override void RefreshSummaries()
		{
			var houseSummaries = new System.Collections.Generic.List<StringToIntDictionaryMessage>();
			var houseContainerSummaries = new System.Collections.Generic.List<StringToIntDictionaryMessage>();
			var businessSummaries = new System.Collections.Generic.List<StringToIntDictionaryMessage>();
			var businessContainerSummaries = new System.Collections.Generic.List<StringToIntDictionaryMessage>();
			var civicSummaries = new System.Collections.Generic.List<StringToIntDictionaryMessage>();
			var landmarkSummaries = new System.Collections.Generic.List<StringToIntDictionaryMessage>();
			var unconnectedSummaries = new System.Collections.Generic.List<StringToIntDictionaryMessage>();	
			var otherSummaries = new System.Collections.Generic.List<StringToIntDictionaryMessage>();
			
			if (Data == null || Data.boardSummaries == null || Data.boardSummaries.Count == 0)
			{
				return;
			}
			
			foreach(BoardItemSummariesMessage boardSummary in Data.boardSummaries)
			{
				// Don't process our current board
				if (boardSummary.boardId == GameContextModel<BoardMessage,SharedBoard>.Instance.BoardId)
				{
					continue;
				}
				
				if (boardSummary.summaries == null)
				{
					continue;
				}
				
				foreach(BoardItemSummaryMessage itemSummary in boardSummary.summaries)
				{
					// string.Compare with two arguments is a case-sensitive, culture-aware
					// comparison, and only an exact match selects a bucket.
					if (string.Compare(itemSummary.summaryKey, SUMMARY_KEY_HOUSES) == 0)
					{
						houseSummaries.Add(itemSummary.summaryDictionary);
					}
					else if (string.Compare(itemSummary.summaryKey, SUMMARY_KEY_HOUSE_CONTAINERS) == 0)
					{
						houseContainerSummaries.Add(itemSummary.summaryDictionary);
					}
					else if (string.Compare(itemSummary.summaryKey, SUMMARY_KEY_BUSINESSES) == 0)
					{
						businessSummaries.Add(itemSummary.summaryDictionary);
					}
					else if (string.Compare(itemSummary.summaryKey, SUMMARY_KEY_BUSINESS_CONTAINERS) == 0)
					{
						businessContainerSummaries.Add(itemSummary.summaryDictionary);
					}
					else if (string.Compare(itemSummary.summaryKey, SUMMARY_KEY_CIVIC) == 0)
					{
						civicSummaries.Add(itemSummary.summaryDictionary);
					}
					else if (string.Compare(itemSummary.summaryKey, SUMMARY_KEY_LANDMARK) == 0)
					{
						landmarkSummaries.Add(itemSummary.summaryDictionary);
					}
					else if (string.Compare(itemSummary.summaryKey, SUMMARY_KEY_UNCONNECTED) == 0)
					{
						unconnectedSummaries.Add(itemSummary.summaryDictionary);
					}
					else if (string.Compare(itemSummary.summaryKey, SUMMARY_KEY_OTHER) == 0)
					{
						otherSummaries.Add(itemSummary.summaryDictionary);
					}
				}
			}
			
			// Must come before the category refreshes, because each of them adds to
			// OtherBoardsValue with += rather than assigning it. UnconnectedBuildingCount is not
			// reset here.
			Population.OtherBoardsValue = 0;
			MasteryStars.OtherBoardsValue = 0;
			MasteredBusinessesTileCount.OtherBoardsValue = 0;
			MasteredBusinessesCount.OtherBoardsValue = 0;
			BusinessContainerRevenueAmount.OtherBoardsValue = 0;
			
			// Rebuilt from scratch on every refresh, and it must exist before any category method
			// calls AddToOtherBoardsItemCount.
			OtherBoardsItemCount = new System.Collections.Generic.Dictionary<int, int>();
			
			RefreshHouseSummaryForOtherBoards(houseSummaries);
			RefreshHouseContainerSummaryForOtherBoards(houseContainerSummaries);
			RefreshBusinessSummaryForOtherBoards(businessSummaries);
			RefreshBusinessContainerSummaryForOtherBoards(businessContainerSummaries);
			RefreshCivicSummaryForOtherBoards(civicSummaries);
			RefreshLandmarkSummaryForOtherBoards(landmarkSummaries);
			RefreshUnconnectedSummaryForOtherBoards(unconnectedSummaries);
			RefreshOtherSummaryForOtherBoards(otherSummaries);
		}
		
		/// <summary>
		/// Keys are item ids as decimal strings, and values are how many copies a board holds. For
		/// example, an item with Population 4 and a count of 3 adds 12. Id 0 is skipped, and a key
		/// that isn't an integer makes int.Parse throw out of the refresh.
		/// </summary>
		private void RefreshHouseSummaryForOtherBoards(System.Collections.Generic.List<StringToIntDictionaryMessage> summaryMessages)
		{
			int population = 0;
			
			foreach(StringToIntDictionaryMessage dictionary in summaryMessages)
			{
				if (dictionary.data == null || dictionary.data.Count == 0)
				{
					continue;
				}
				
				foreach(string itemId in dictionary.data.Keys)
				{
					int itemIdInt = int.Parse(itemId);
					if (itemIdInt != 0) {
						
						var appItem = ItemFactory.LoadById<IAppItem>(itemIdInt);
						
						if (appItem.IsValid ()) {
							var count = dictionary.data [itemId];
							
							population += appItem.Population * count;
							AddToOtherBoardsItemCount(itemIdInt, count);
						}
					}
				}
			}	
			
			Population.OtherBoardsValue += population;
		}
		
		/// <summary>
		/// Uses the same rules as the house refresh, applied to container items and their
		/// Population values.
		/// </summary>
		private void RefreshHouseContainerSummaryForOtherBoards(System.Collections.Generic.List<StringToIntDictionaryMessage> summaryMessages)
		{
			int population = 0;
			
			foreach(StringToIntDictionaryMessage dictionary in summaryMessages)
			{
				if (dictionary.data == null || dictionary.data.Count == 0)
				{
					continue;
				}
				
				foreach(string itemId in dictionary.data.Keys)
				{
					int itemIdInt = int.Parse(itemId);
					if (itemIdInt != 0) {

						var appItem = ItemFactory.LoadById<IAppItem>(itemIdInt);
						
						if (appItem.IsValid ()) {
							var count = dictionary.data [itemId];
							
							population += appItem.Population * count;
							AddToOtherBoardsItemCount(itemIdInt, count);
						}
					}
				}
			}	

			Population.OtherBoardsValue += population;
		}
		
		/// <summary>
		/// Revenue and the item count both use the count. For example, an entry with a count of 2
		/// adds ContainerRevenueAmount twice and adds 2 to OtherBoardsItemCount.
		/// </summary>
		private void RefreshBusinessContainerSummaryForOtherBoards(System.Collections.Generic.List<StringToIntDictionaryMessage> summaryMessages)
		{
			int businessContainerRevenueAmount = 0;
			
			foreach(StringToIntDictionaryMessage dictionary in summaryMessages)
			{
				if (dictionary.data == null || dictionary.data.Count == 0)
				{
					continue;
				}
				
				foreach(string itemId in dictionary.data.Keys)
				{
					int itemIdInt = int.Parse(itemId);
					if (itemIdInt != 0) {
						var appItem = ItemFactory.LoadById<IAppItem>(itemIdInt);
						
						if (appItem.IsValid()) {
							var count = dictionary.data [itemId];
							AddToOtherBoardsItemCount(itemIdInt, count);
							businessContainerRevenueAmount += appItem.ContainerRevenueAmount * count;
						}
					}
				}
			}	
			
			BusinessContainerRevenueAmount.OtherBoardsValue += businessContainerRevenueAmount;
		}

		/// <summary>
		/// Keys take the form id:orders:mastered. For example, "7:5:1" with a count of 3 adds 3
		/// times the schedule's stars for 5 orders and, when item 7 is valid, 3 mastered businesses
		/// and 3 times its tile count. Keys with fewer than three parts are skipped, and any parts
		/// after the third are ignored.
		/// </summary>
		private void RefreshBusinessSummaryForOtherBoards(System.Collections.Generic.List<StringToIntDictionaryMessage> summaryMessages)
		{
			int numMasteryStars = 0;
			int numMasteredBusinesses = 0;
			int numMasteredTiles = 0;
			
			foreach(StringToIntDictionaryMessage dictionary in summaryMessages)
			{
				if (dictionary.data == null || dictionary.data.Count == 0)
				{
					continue;
				}
				
				foreach(string key in dictionary.data.Keys)
				{
					string[] split = key.Split(':');
					if (split.Length < 3)
					{
						continue;
					}
					
					// Parse
					try
					{
						int itemId = int.Parse(split[0]);
						int numOrdersCompleted = int.Parse(split[1]);
						int isMasteredInt = int.Parse(split[2]);
						int itemCount = dictionary.data[key];
						
						// Get stars
						numMasteryStars += itemCount * MasteryStarUtils.GetMasteryStarsForNumberOfOrdersFromMasteryStarsSchedule(numOrdersCompleted) ;
						
						var appItem = ItemFactory.LoadById<IAppItem>(itemId);
						if (appItem.IsValid() && isMasteredInt > 0)
						{
							numMasteredTiles += appItem.CellBoardItem.TileCount * itemCount;
							numMasteredBusinesses += itemCount;
						}
						
						AddToOtherBoardsItemCount(itemId, itemCount);
					}
					catch(System.Exception)
					{
					}
				}
			}					
			
			MasteryStars.OtherBoardsValue += numMasteryStars;
			MasteredBusinessesTileCount.OtherBoardsValue += numMasteredTiles;
			MasteredBusinessesCount.OtherBoardsValue += numMasteredBusinesses;
		}
		
		/// <summary>
		/// Unlike the house refresh, id 0 is not skipped, and each valid item adds Population and
		/// BonusMasteryStars scaled by its count.
		/// </summary>
		private void RefreshCivicSummaryForOtherBoards(System.Collections.Generic.List<StringToIntDictionaryMessage> summaryMessages)
		{
			int population = 0;
			int masteryLevel = 0;
			
			foreach(StringToIntDictionaryMessage dictionary in summaryMessages)
			{
				if (dictionary.data == null || dictionary.data.Count == 0)
				{
					continue;
				}
				
				foreach(string itemId in dictionary.data.Keys)
				{
					int itemIdInt = int.Parse(itemId);
					var appItem = ItemFactory.LoadById<IAppItem>(itemIdInt);
					
					if (appItem.IsValid ()) {
						var count = dictionary.data [itemId];
						
						population += appItem.Population * count;
						masteryLevel += appItem.BonusMasteryStars * count;
						AddToOtherBoardsItemCount(itemIdInt, count);
					}
				}
				
			}
			
			Population.OtherBoardsValue += population;
			MasteryStars.OtherBoardsValue += masteryLevel;
		}
		
		/// <summary>
		/// Walks the message's keys array instead of data.Keys and looks each one up with the
		/// indexer. Every key listed in keys must therefore be present in data.
		/// </summary>
		private void RefreshLandmarkSummaryForOtherBoards(System.Collections.Generic.List<StringToIntDictionaryMessage> summaryMessages)
		{
			int population = 0;
			int masteryLevel = 0;
			
			for(int dictionaryIndex = 0; dictionaryIndex < summaryMessages.Count; dictionaryIndex++)
			{
				if (summaryMessages[dictionaryIndex].data == null || summaryMessages[dictionaryIndex].data.Count == 0)
				{
					continue;
				}
				
				for(int keyIndex = 0; keyIndex < summaryMessages[dictionaryIndex].keys.Length; keyIndex++)
				{
					string itemId = summaryMessages[dictionaryIndex].keys[keyIndex];
					int itemIdInt = int.Parse(itemId);
					var appItem = ItemFactory.LoadById<IAppItem>(itemIdInt);
					
					if (appItem.IsValid ()) {
						int count = summaryMessages [dictionaryIndex].data [itemId];
						
						population += appItem.Population * count;
						masteryLevel += appItem.BonusMasteryStars * count;
						AddToOtherBoardsItemCount(itemIdInt, count);
					}
				}
				
			}
			
			Population.OtherBoardsValue += population;
			MasteryStars.OtherBoardsValue += masteryLevel;
		}
		
		/// <summary>
		/// Only feeds OtherBoardsItemCount; no summary property changes for unconnected entries.
		/// </summary>
		private void RefreshUnconnectedSummaryForOtherBoards(System.Collections.Generic.List<StringToIntDictionaryMessage> summaryMessages)
		{			
			foreach(StringToIntDictionaryMessage dictionary in summaryMessages)
			{
				if (dictionary.data == null || dictionary.data.Count == 0)
				{
					continue;
				}
				
				foreach(string itemId in dictionary.data.Keys)
				{
					int itemIdInt = int.Parse(itemId);
					var appItem = ItemFactory.LoadById<IAppItem>(itemIdInt);
					
					if (appItem.IsValid ()) {
						var count = dictionary.data [itemId];
						
						AddToOtherBoardsItemCount (itemIdInt, count);
					}
				}
			}
		}
		
		/// <summary>
		/// Like the unconnected refresh, this only counts items. The "other" category adds nothing
		/// to any summary value.
		/// </summary>
		private void RefreshOtherSummaryForOtherBoards(System.Collections.Generic.List<StringToIntDictionaryMessage> summaryMessages)
		{			
			foreach(StringToIntDictionaryMessage dictionary in summaryMessages)
			{
				if (dictionary.data == null || dictionary.data.Count == 0)
				{
					continue;
				}
				
				foreach(string itemId in dictionary.data.Keys)
				{
					int itemIdInt = int.Parse(itemId);
					var appItem = ItemFactory.LoadById<IAppItem>(itemIdInt);
					
					if (appItem.IsValid()) {
						var count = dictionary.data [itemId];
						
						AddToOtherBoardsItemCount(itemIdInt, count);
					}
				}
			}			
		}
		
		/// <summary>
		/// Adds quantities across categories, so an id seen with count 2 in one summary and 3 in
		/// another ends at 5. This needs OtherBoardsItemCount to have been created by
		/// RefreshSummaries.
		/// </summary>
		private void AddToOtherBoardsItemCount(int itemId, int quantity)
		{			
			if (OtherBoardsItemCount.ContainsKey(itemId))
			{
				OtherBoardsItemCount[itemId] += quantity;
			}
			else
			{
				OtherBoardsItemCount[itemId] = quantity;
			}		
		}	
	}
}
