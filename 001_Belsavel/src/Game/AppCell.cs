/*
 * Represents one placed server item on the board as a Cell, looking the item up through
 * ItemFactory by ItemId and deriving from it the collider size, the parent layer, the prefab name,
 * the attached behaviours and the store, rotate and sell rules. Road connectivity is held in
 * _connectState and changed only through SetRoadConnectivity. The first call raises
 * CellConnectivitySet; later flips raise CellConnectivityChanged and play HUD feedback. Both paths
 * rebuild through RefreshCellItem, which ShoudRefreshCellItem holds back until a road's piece
 * index or a purchased item's connectivity is known. Road cells turn pathfinding to their four
 * neighbours into a piece index that is part of their prefab name. Repair order sets and
 * user-defined decoration nodes are also exposed here.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

using UnityEngine;

using Belsavel.CellBoard;
using Belsavel.CellBoard.NPCs;
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.DecorationNodes;
using Belsavel.Game.ChangeEvents;
using Belsavel.Game.Items;
using Belsavel.Items;
using Belsavel.Audio;
using Belsavel.LimitedTimeSpaces;
using Belsavel.UI;
using Belsavel.Rewards;
using Belsavel.Rewards.FlyingObject;
using Belsavel.GameModes;

namespace Belsavel.Game
{
//--------------------------------------------------------------------------------------------------

/// <summary>
/// An AppCell is a Cell that represents a IAppItem (from the AppServer)
/// placed onto the Board. It inherits the Cell prefab and handles the details
/// of placing any item onto the board.
/// </summary>
public class AppCell : Cell, IUserDefinedNodesDataSource
{
    /// <summary>
    /// NPC waypoints that SetupWaypoints registers with NPCWaypointManager. For a connected road
    /// that is not an unbuilt bridge, SetupWaypoints unregisters the old ones and replaces them
    /// with a fresh left and right pair on each refresh.
    /// </summary>
    public NPCWaypoint[] waypoints = null;

    /// <summary>
    /// Distance from the cell centre along x and z used for every corner entry in
    /// PositionOffsetDict.
    /// </summary>
    private const float WAYPOINT_OFFSET = 0.4f;
    /// <summary>
    /// Sentinel meaning no road piece index has been computed yet. While a road holds it,
    /// ShoudRefreshCellItem refuses to refresh, so the road's prefab is never looked up with a -1
    /// suffix.
    /// </summary>
    private const int kUndefinedRoadIndex = -1;
    /// <summary>
    /// NotSet keeps "not yet known" apart from Disconnected, so IsRoadConnected and
    /// IsRoadDisconnected can both be false before SetRoadConnectivity is first called.
    /// </summary>
    private enum RoadConnectState {
        NotSet = 0,
        Connected,
        Disconnected
    }
    private RoadConnectState _connectState = RoadConnectState.NotSet;

    /// <summary>
    /// Local corner offsets keyed by LocalPositionKey. For example, LowerLeft is (-0.4, 0, -0.4).
    /// SetupWaypoints only reads the two lower corners.
    /// </summary>
    public static Dictionary<LocalPositionKey, Vector3> PositionOffsetDict = new Dictionary<LocalPositionKey, Vector3>() {
        { LocalPositionKey.UpperLeft, new Vector3(-WAYPOINT_OFFSET, 0f, WAYPOINT_OFFSET) },
        { LocalPositionKey.UpperRight, new Vector3(WAYPOINT_OFFSET, 0f, WAYPOINT_OFFSET) },
        { LocalPositionKey.LowerLeft, new Vector3(-WAYPOINT_OFFSET, 0f, -WAYPOINT_OFFSET) },
        { LocalPositionKey.LowerRight, new Vector3(WAYPOINT_OFFSET, 0f, -WAYPOINT_OFFSET) },
    };

    private static Material _disconnectedMaterial = null;

    /// <summary>
    /// Names of the parent layers that CellItemLayer picks between, checked in the order that
    /// method lists them.
    /// </summary>
    public static string kRoadLayerName = "Roads";
    public static string kTrainStationLayerName = "TrainStation";
    public static string kContainableHouseLayerName = "ContainableHouses";
    public static string kContainableBusinessLayerName = "ContainableBusinesses";
    public static string kOffboardItemLayerName = "OffboardItems";

    public delegate void CellConnectivityChangedCallback(AppCell cell);

    /// <summary>
    /// Raised from RoadConnectivitySet on the first SetRoadConnectivity call, whether the value is
    /// connected or not.
    /// </summary>
    public static event CellConnectivityChangedCallback CellConnectivitySet;
    /// <summary>
    /// Raised from RoadConnectivityChanged only when a later SetRoadConnectivity call flips the
    /// stored state.
    /// </summary>
    public static event CellConnectivityChangedCallback CellConnectivityChanged;

    /// <summary>
    /// Last neighbour bit mask from RoadPieceIndex. It is appended to road prefab names, and
    /// RefreshRoadDisplay compares against it to skip redundant refreshes.
    /// </summary>
    private int _currentRoadPieceIndex = kUndefinedRoadIndex;

    public enum LocalPositionKey {
        UpperLeft,
        UpperRight,
        LowerLeft,
        LowerRight,
    }

    /// <summary>
    /// Returns an instacnes AppItem from the ItemFactory using the
    /// CellInfo's ItemId
    /// </summary>
    public IAppItem AppItem {
      get {
        // Resolves the item again through ItemFactory on every access instead of caching it.
        return ItemFactory.LoadById<IAppItem>(ItemId);
      }
    }

    public AppCellItem Item {
      get {
        // Uses an as-cast, so the result is null when the base cell item is not an AppCellItem.
        return item as AppCellItem;
      }
    }

    public bool IsSubscribed { get; set; }
    /// <summary>
    /// Does this AppCell come from a container.
    /// </summary>
    public bool FromContainer { get; set; }

    public AppCellMessage AppCellInfo {
        // Reinterprets the base _cellInfo as the app-specific message; the result is null when it
        // is another message type.
        get { return _cellInfo as AppCellMessage; }
        private set { _cellInfo = value; }
    }

    public bool NeedsTap {
        get {
            // This flag is set by SetupStartTime for items with positive build maturity, and it
            // keeps IsInBuildState true.
            return AppCellInfo.needsTap;
        }
    }

    #region Collider

    /// <summary>
    /// The collider height defaults to the cell item's colliderHeight. Industry items use 0.7 and
    /// train stations use 0.3, and the train station value wins if both flags are set. Invalid
    /// items keep the base collider untouched. Example: an industry item with a 2x3 footprint and a
    /// zero server size gets a size of (2, 0.7, 3).
    /// </summary>
    protected override void SetupCollider() {
        base.SetupCollider();
        // This local shadows the item field. The lookup uses the loaded cell item's ItemId, while
        // this.item below still refers to the cell item.
        IAppItem item = ItemFactory.LoadById<IAppItem>(this.item.ItemId);
        if (!item.IsValid()) { return;}
        BoxCollider gameCollider = gameObject.GetComponent<BoxCollider>();

        float defaultColliderHeight = this.item.colliderHeight;
        if (item.IsIndustry) {
            defaultColliderHeight = 0.7f;
        }

        if (item.IsTrainStation) {
            defaultColliderHeight = 0.3f;
        }

        // Adds the offset onto whatever centre the base setup left, rather than assigning it.
        gameCollider.center +=  item.ColliderOffset;

        // If the server is setting the size use that, otherwise create a size based upon the black menu size
        if (!item.ColliderSize.EqualsVector3(Vector3.zero)) {
            gameCollider.size = item.ColliderSize;
        } else {
            // server size is 0,0,0 so use sizing from the black menu instead
            gameCollider.size = new Vector3(this.item.Size.x,
                                            defaultColliderHeight,
                                            this.item.Size.y);
        }
    }

    #endregion

    /// <summary>
    /// Runs once the prefab exists, so the height offset component can be found in its children and
    /// the tap sound can be attached.
    /// </summary>
    protected override void OnCellItemLoaded() {
        base.OnCellItemLoaded();
        MovePrefabHeightByOffset();
        AddOnTapSound();
    }

    public bool IsRoadConnected
    {
      get {
          // Items that neither need a road nor are roads always count as connected; every other
          // item counts only once its state is Connected, so NotSet reads as false.
          if (!NeedsRoadConnection && !IsRoad) {return true;}
          return _connectState == RoadConnectState.Connected;
      }
    }

    public bool IsRoadDisconnected {
        get {
            // This mirrors IsRoadConnected: exempt items are never disconnected, and NotSet reads
            // as false here too.
            if (!NeedsRoadConnection && !IsRoad) { return false; }
            return _connectState == RoadConnectState.Disconnected;
        }
    }

    /// <summary>
    /// When refreshing is allowed, the repair order set manager configures the cell before the base
    /// refresh runs. The layer and waypoints are then rebuilt from the refreshed item. When
    /// refreshing is held back, only the position is reset, and only if asked.
    /// </summary>
    public override void RefreshCellItem(bool resetPosition = true) {
        if (ShoudRefreshCellItem())
        {
            Singleton<AppRepairOrderSetManager>.Instance.ConfigureCell(this);
            base.RefreshCellItem(resetPosition);
            RefreshCellLayer();
            SetupWaypoints();
        }
        else if (resetPosition)
        {
            ResetPosition();
        }
    }

    public override void ResetPosition() {
        // The base reset is followed by reapplying the prefab height offset, so OffsetY stays the
        // final y.
        base.ResetPosition();
        MovePrefabHeightByOffset();
    }

    /// <summary>
    /// Only roads that are connected and not unbuilt bridges rebuild their waypoints. An unbuilt
    /// bridge returns before registration, and every other cell registers whatever the waypoints
    /// array already holds.
    /// </summary>
    private void SetupWaypoints() {
      IAppItem item = ItemFactory.LoadById<IAppItem>(ItemId);
      // Only roads take over the NPC waypoint system right now.
      if (item.IsRoad && IsRoadConnected) {
        if (item.IsUnbuiltBridge) { return; }
        // The old pair is unregistered before replacement, so the manager does not keep the
        // waypoints from a previous refresh.
        if (waypoints != null)
        {
            foreach (NPCWaypoint w in waypoints) 
            {
                NPCWaypointManager.UnregisterWaypoint(w);
            }
        }

        RoadWaypoint left = RoadWaypoint.MakeWaypoint("Road Left Waypoint", this);
        left.transform.localPosition = PositionOffsetDict.GetValueOrDefault(LocalPositionKey.LowerLeft);

        RoadWaypoint right = RoadWaypoint.MakeWaypoint("Road Right Waypoint", this);
        right.transform.localPosition = PositionOffsetDict.GetValueOrDefault(LocalPositionKey.LowerRight);
        waypoints = new NPCWaypoint[]{left, right};
      }

      // This loop runs for any cell that gets this far, not only roads.
      foreach (NPCWaypoint middle in waypoints) {
        NPCWaypointManager.RegisterWaypoint(middle);
      }
    }

    /// <summary>
    /// Refresh is refused for a road without a piece index, and for a purchased item that needs a
    /// road whose connectivity is still NotSet. Example: a purchased house waiting for its first
    /// SetRoadConnectivity call returns false, so RefreshCellItem only resets its position.
    /// </summary>
    private bool ShoudRefreshCellItem() {
        if (IsRoad && _currentRoadPieceIndex == kUndefinedRoadIndex) {
          return false;
        }
        if (!IsAlreadyPurchasedCell()) {
            return true;
        }

        if (NeedsRoadConnection && (_connectState == RoadConnectState.NotSet)) {
            return false;
        }
        return true;
    }

    #region Repair Order Set
    public CellRepairOrderSetEntity RepairOrderSetEntity { get; set; }

    /// <summary>
    /// Returns 0 when no repair order set entity is attached.
    /// </summary>
    public int RepairOrderSetId {
        get {
            if (RepairOrderSetEntity != null)
            {
                return RepairOrderSetEntity.OrderSetId;
            }
            return 0;
        }
    }

    /// <summary>
    /// A missing expansion locks the set regardless of city hall level. Otherwise the set is locked
    /// only while the player's city hall level is below the item's requirement. Example: required
    /// level 5 with current level 4 gives locked; level 5 gives unlocked.
    /// </summary>
    public bool IsRepairOrderSetLocked {
        get {
            //when the required expansion is not met (meaning the expansion needs to be purchased)
            //ignore the city hall requirement all together
            if (!HasRequiredExpansion) {
                return true;
            }

            // otherwise if city hall is not leveled enough return true
            if (GameContextModel<AppUserInfoMessage, AppUserInfo>.Instance.CityHallLevel < RequiredCityHallLevel) {
                return true;
            }

            return false;            
        }
    }

    public bool CanActiveRepairOrderSetStageComplete()
    {
        // This and the two checks below return false when no entity is attached, and StartOrderSet
        // does nothing in that case.
        return RepairOrderSetEntity != null && RepairOrderSetEntity.CanActiveStageComplete();
    }

    public bool CanAnyRepairOrderSetOrderDeliver()
    {
        return RepairOrderSetEntity != null && RepairOrderSetEntity.CanAnyOrderDeliver();
    }

    public bool CanStartOrderSet()
    {
        return RepairOrderSetEntity != null && RepairOrderSetEntity.CanStartOrderSet();
    }

    public void StartOrderSet()
    {
        if (RepairOrderSetEntity != null)
        {
            RepairOrderSetEntity.StartOrderSet();
        }
    }
    #endregion

    #region BoardCell Behavior

    /// <summary>
    /// Called when the player enters the edit mode of the board and this item is instantiated
    /// </summary>
    public void UserDidEnterBoardDesignMode() {
       // Sends the message to components on this game object. DontRequireReceiver means a cell
       // with no handler raises no error.
       base.SendMessage("DidEnterEditMode", SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Called when the player is in the edit mode of the board and this item is deleted
    /// or destroyed OR the player leaves the edit mode of the board and the current instance is destroyed
    /// </summary>
    public void UserDidLeaveBoardDesignMode() {
       base.SendMessage("DidLeaveEditMode", SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Cell edit mode reuses the board design mode messages, so receivers cannot tell the two modes
    /// apart.
    /// </summary>
    public void UserDidEnterCellEditMode() {
        UserDidEnterBoardDesignMode();
    }

    public void UserDidLeaveCellEditMode() {
        UserDidLeaveBoardDesignMode();
    }
    #endregion

    #region Refresh Cell Item related.
    /// <summary>
    /// Checks run in priority order, and the first match returns. An existing limited-time space
    /// adds its behaviour first, and an expired space returns only that behaviour. After that come
    /// the repair order set, then an unbuilt bridge, then the build state, then a missing
    /// expansion, then connected or road cells, and then disconnected cells. The method returns
    /// null when none match, such as a cell needing a road whose connectivity is still NotSet.
    /// </summary>
    protected override string[] FilteredItemBehaviours(string[] prefilterBehaviours) {
        List<string> behaviors = new List<string>();

        if (CellInfo.BaseCell.limitedTimeSpaceId > 0)
        {
            LimitedTimeSpace limitedTimeSpace = Singleton<LimitedTimeSpaceManager>.Instance.GetSpaceWithId(CellInfo.BaseCell.limitedTimeSpaceId);
            if (limitedTimeSpace != null)
            {
                behaviors.Add(typeof(LimitedTimeSpaceCellBehaviour).FullName);

                if (limitedTimeSpace.EndTime <= TimeUtils.Now)
                {
                    // Don't need building or repair behaviours if the space is expired.
                    return behaviors.ToArray();
                }
            }
        }

        if (RepairOrderSetEntity != null)
        {
            behaviors.Add(typeof (AppRepairOrderSetCellBehaviour).FullName);
            return behaviors.ToArray();
        }
        if (AppItem.IsUnbuiltBridge) {
            behaviors.Add(typeof (BridgeComingSoonCellBehaviour).FullName);
            return behaviors.ToArray();
        }
        // This is the same ItemFactory lookup that AppItem performs.
        IAppItem unexpandedAppItem = ItemFactory.LoadById<IAppItem>(ItemId);
        if (IsInBuildState) {
            behaviors.Add(typeof(AppCellBuildingBehaviour).FullName);
            if (prefilterBehaviours != null) {
                for (int i=0;i<prefilterBehaviours.Length;i++) {
                    string behaviourName = prefilterBehaviours[i];
                    // Behaviour names that Type.GetType cannot resolve are dropped instead of
                    // attached.
                    Type behaviourType = Type.GetType(behaviourName);
                    if (behaviourType != null) {
                        ShouldAttachWhileBuildingAttribute attr = behaviourType.GetAttribute<ShouldAttachWhileBuildingAttribute>();
                        if (attr != null && attr.ShouldAttachWhileBuilding) {
                            behaviors.Add(behaviourName);
                        }
                    }
                }
            }
            return behaviors.ToArray();
        }
        // Discoverable locations and trade buildings skip the expansion gate and continue to the
        // connectivity checks.
        if (!HasRequiredExpansion && unexpandedAppItem.IsValid() &&
            !unexpandedAppItem.IsDiscoverableLocation && 
            !unexpandedAppItem.IsTradeBuilding) {
                behaviors.Add(typeof(RequiredExpansionBehaviour).FullName);
                return behaviors.ToArray();
        }

        // This also covers every item that does not need a road, since IsRoadConnected is true for
        // those; they receive all prefiltered behaviours unchanged.
        if (IsRoadConnected || IsRoad) {
            if (prefilterBehaviours != null) {
                behaviors.AddRange(new List<string>(prefilterBehaviours));
            }
            return behaviors.ToArray();
        }
        if (IsRoadDisconnected) {
            behaviors.Add(typeof(DisconnectedCellBehaviour).FullName);
            if (prefilterBehaviours != null) {
                for (int i=0;i<prefilterBehaviours.Length;i++) {
                    string behaviorName = prefilterBehaviours[i];
                    Type behaviorType = Type.GetType(behaviorName);
                    if (behaviorType != null) {
                        RoadConnectionDependencyAttribute attr = behaviorType.GetAttribute<RoadConnectionDependencyAttribute>();
                        // Behaviours without the attribute are treated as having no road
                        // dependency and are kept on disconnected cells.
                        if (attr == null || !attr.ConnectionDependency) {
                            behaviors.Add(behaviorName);
                        }
                    }
                }
            }
            return behaviors.ToArray();
        }
        return null;
    }
    #endregion

    #region Items and Building

    /// <summary>
    /// Does this item currently being built?
    /// </summary>
    public override bool IsInBuildState {
        get {
            // Items with no build maturity are never in build state, even if the base cell reports
            // building or needsTap is set.
            if (BuildMaturity <= 0) { return false; }
            if (CellInfo.BaseCell.IsBeingBuilt()) { return true; }
            if (AppCellInfo.needsTap) { return true; }
            return false;
        }
    }

    /// <summary>
    /// Returns back the RequiredExpansionId from the item (ie. Restaraunt)
    /// </summary>
    public int RequiredExpansionId {
        // A value of 0 means no expansion is required, which HasRequiredExpansion treats as met.
        get { return AppItem.RequiredExpansionId; }
    }

    /// <summary>
    /// Checks if the item has unlocked the required expansion to be placed/purchased
    /// </summary>
    public bool HasRequiredExpansion {
        get {
            // For a non-zero id, the player's expansion must both exist on the board model and
            // report complete.
            if (RequiredExpansionId != 0) {
                UserExpansionMessage userExpansionMessage =
                        GameContextModel<BoardMessage, AppBoard>.Instance.UserExpansion(RequiredExpansionId);
                if (userExpansionMessage == null || !userExpansionMessage.IsComplete()) {
                    return false;
                }
            }
            return true;
        }
    }

    /// <summary>
    /// Returns back the RequiredCityHallLevel from the item
    /// </summary>
    public int RequiredCityHallLevel {
        get { return AppItem.RequiredCityHallLevel; }
    }

    /// <summary>
    /// Returns back the BuildMaturity from the item during build state or repair
    /// </summary>
    public override int BuildMaturity {
        get {
            // Houses take their maturity from the city hall level schedule when that schedule has
            // entries; otherwise the base value applies.
            if (AppCellInfo.IsHouse() &&
                GameContextModel<AppConstantsMessage, AppConstants>.Instance
                                            .HouseBuildMaturityPerCityHallLevelSchedule.Count > 0) {
                return GameContextModel<AppConstantsMessage, AppConstants>.Instance
                        .HouseBuildMaturityPerCityHallLevelSchedule.GetCurrentValue(GameContextModel<AppUserInfoMessage, AppUserInfo>.Instance.CityHallLevel);
            }
            return base.BuildMaturity;
        }
    }

    public override bool CanStoreCell()
    {
        // The base rules are checked first, then the build state, then whether a container still
        // holds slotted items.
        if (!base.CanStoreCell())
        {
            return false;
        }

        // Sometimes while a house is building, it doesn't go into the state where cellinfo.basecell.isbeingbuilt returns false.
        // This is just an additional case so you can't store a house while it's "building".
        if (IsInBuildState)
        {
            return false;
        }

        // Can't store a container that has items locked within.
        if (AppItem.IsContainer && AppCellInfo.itemsInSlots != null && AppCellInfo.itemsInSlots.Count > 0)
        {
            return false;
        }

        return true;
    }

    public override bool StoreEditableItem() {
        if (!CanStoreEditableItem()) {
            return false;
        }
        // House containers must additionally pass the container behaviour's own storage check
        // before StoreCell runs.
        if (AppItem.IsHouseContainer && !ContainerCellBehaviour.CanStoreContainer(CellId)) {
            return false;
        }
        return StoreCell();
    }
    
    public override bool CanRotateCell() {
        // Rotation requires the cell to be neither in preparation nor under construction, and the
        // item must be marked rotatable.
        if (CellInfo.BaseCell.IsInPreparation()) {
            return false;
        }
        if (IsUnderConstruction()) {
            return false;
        }
        if (!AppItem.IsRotatable) {
            return false;
        }
        return true;
    }
    
    public override bool CanSellCell() {
        IAppItem appItem = ItemFactory.LoadById<IAppItem>(ItemId);
        // Businesses are never sellable; other items defer to the base rules.
        if (appItem.IsBusiness) {
            return false;
        }
        return base.CanSellCell();
    }

    public override void SetupStartTime() {
        // Skipped entirely when board storage already holds an item with this id. Otherwise the
        // base start time is set, and a positive build maturity also sets needsTap, which keeps
        // the cell in build state.
        if (!BoardStorageManager.Instance.HasItem(item.ItemId)) {
            base.SetupStartTime();
            if (BuildMaturity > 0) {
                AppCellInfo.needsTap = true;
            }
        }
    }
    #endregion

    #region Cell Item Prefab names
    /// <summary>
    /// Returns the parent for the item instantiated on the board
    /// </summary>
    public override string CellItemLayer() {
        // The first matching rule wins. Unbuilt bridges fall through the road check, and houses
        // still building fall through the house check to the later rules.
        IAppItem item = ItemFactory.LoadById<IAppItem>(this.ItemId);
        if (item.IsRoad && !item.IsUnbuiltBridge) {
          return kRoadLayerName;
        }
        if (item.IsTrainStation) {
          return kTrainStationLayerName;
        }
        if (item.IsHouse && !IsInBuildState) {
          return kContainableHouseLayerName;
        }
        if (AppCellInfo.IsMastered()) {
          return kContainableBusinessLayerName;
        }
        if (item.IsOffboardItem) {
          return kOffboardItemLayerName;
        }
        return kCellLayerName;
    }

    /// <summary>
    /// Returns the prefab name that correspnods with the itemId
    /// </summary>
    /// <param name="itemId"></param>
    /// <returns></returns>
    public override string CellItemPrefabName(int itemId) {
        // Cells in build state use the construction prefab, and all others use the finished
        // prefab.
        if (IsInBuildState) {
            return DefaultBuildingStatePrefabName(itemId);
        }
        return ConstructedCellItemPrefabName(itemId);
    }

    public string ConstructedCellItemPrefabName(int itemId)
    {
        // Item flags come from this cell's ItemId, while the names are built from the itemId
        // argument.
        IAppItem item = ItemFactory.LoadById<IAppItem>(ItemId);
        if (item.IsRoad && !item.IsBridge)
        {
            // Non-bridge roads append the neighbour mask to the base item id. Example: base id 100
            // with left and rear neighbours (mask 9) gives "item_100_9".
            return "item_" + ItemUpgradeManager.Instance.BaseItemId(itemId) + "_" + _currentRoadPieceIndex;
        }
        if (item.IsCityHall)
        {
            return CityHallCellBehaviour.CityHallItemPrefabName(itemId, GameContextModel<AppUserInfoMessage, AppUserInfo>.Instance.CityHallLevel);
        }

        if (item.IsStorage)
        {
            return "item_" + ItemUpgradeManager.Instance.BaseItemId(itemId);
        }
        // A container whose unlocked slots reach its total slot count switches to the default name
        // with a "_1" suffix.
        if (AppCellInfo.IsContainer() && AppCellInfo.unlockedSlotCount >= item.TotalContainerSlots)
        {
            return DefaultItemPrefabName(itemId) + "_1";
        }

        // Falls back to the default name when the server gives no prefab name.
        string itemPrefabName = item.CellBoardItem.PrefabName;
        if (String.IsNullOrEmpty(itemPrefabName))
        {
            itemPrefabName = DefaultItemPrefabName(itemId);
        }
        return itemPrefabName;
    }

    /// <summary>
    /// Returns the prefab name for when the cell is being constructed (ex. walls)
    /// </summary>
    /// <param name="itemId"></param>
    /// <returns></returns>
    public override string DefaultBuildingStatePrefabName(int itemId) {
        IAppItem item = ItemFactory.LoadById<IAppItem>(itemId);
        // Base items use a generic construction prefab sized from the footprint after
        // ServerToClientDistance conversion. Example: a converted height of 2 and width of 3 gives
        // "constructionState_2X3".
        if (ItemUpgradeManager.Instance.IsBaseItem(itemId)) {
            return String.Format("constructionState_{0}X{1}", item.CellBoardItem.Height.ServerToClientDistance(), item.CellBoardItem.Width.ServerToClientDistance());
        }
        string itemPrefabName = item.CellBoardItem.PrefabName;
        if (String.IsNullOrEmpty(itemPrefabName)) {
            // Upgraded items without a server prefab name use the base item's default prefab,
            // except industry items, which keep their own id.
            if (item.IsIndustry) {
                // Use itemId instead of BaseItemId, since industry under-construction prefabs are different.
                itemPrefabName = DefaultItemPrefabName(itemId);
            } else {
                itemPrefabName = DefaultItemPrefabName(ItemUpgradeManager.Instance.BaseItemId(itemId));
            }
        }
        return itemPrefabName;
    }
    #endregion

    #region Entities
    public EntityMessage[] Entities() {
        // Loads the item as ICellBoardItem and returns its Entities array directly.
        ICellBoardItem item = ItemFactory.LoadById<ICellBoardItem>(ItemId);
        return item.Entities;
    }

    #endregion

    #region Road Connections and sprite animations
    public bool NeedsRoadConnection {
      get {
        // Items still building or under construction need no road, which makes IsRoadConnected
        // true for them unless they are roads.
        if (IsInBuildState || IsUnderConstruction()) {
            return false;
        }
        IAppItem item = ItemFactory.LoadById<IAppItem>(this.ItemId);
        return item.NeedsRoadConnection;
      }
    }

    public bool IsRoad {
      get {
        IAppItem item = ItemFactory.LoadById<IAppItem>(this.ItemId);
        return item.IsRoad;
      }
    }

    public bool IsCityHall {
        get {
            IAppItem item = ItemFactory.LoadById<IAppItem>(this.ItemId);
            return item.IsCityHall;
        }
    }

    public bool IsStorage {
        get {
            IAppItem item = ItemFactory.LoadById<IAppItem>(this.ItemId);
            return item.IsStorage;
        }
    }

    public bool IsBaseGoodsStorage {
        get {
            IAppItem item = ItemFactory.LoadById<IAppItem>(this.ItemId);
            return item.IsBaseGoodsStorage;
        }
    }

    public bool IsMaterialStorage {
        get {
            IAppItem item = ItemFactory.LoadById<IAppItem>(this.ItemId);
            return item.IsMaterialStorage;
        }
    }

    /// <summary>
    /// Lists the ring of tiles just outside the footprint, using the transform position as the
    /// bottom-left corner, and leaves out the diagonal corners. Example: a 2x1 cell at the origin
    /// yields (0,0,-1), (1,0,-1), (-1,0,0), (0,0,1), (1,0,1) and (2,0,0), which is 2 × (x + y) = 6
    /// points.
    /// </summary>
    public List<Vector3> RoadConnectionVectors()
    {
      Vector3 bottomLeft = this.gameObject.transform.position;
      IntVector2 size = this.Size;

      // Robot assumes road up is facing Y+ and turn around point is bottom left.
      List<Vector3> vects = new List<Vector3>();
      for (int i = 0; i < size.x; ++i) {
        Vector3 up = new Vector3(bottomLeft.x+i, bottomLeft.y, bottomLeft.z-1);
        vects.Add(up);
      }
      for (int i = 0; i < size.y; ++i) {
        Vector3 left = new Vector3(bottomLeft.x-1, bottomLeft.y, bottomLeft.z+i);
        vects.Add(left);
      }
      for (int i = 0; i < size.x; ++i) {
        Vector3 right = new Vector3(bottomLeft.x+i, bottomLeft.y, bottomLeft.z+size.y);
        vects.Add(right);
      }
      for (int i = 0; i < size.y; ++i) {
        Vector3 down = new Vector3(bottomLeft.x+size.x, bottomLeft.y, bottomLeft.z+i);
        vects.Add(down);
      }
      return vects;
    }

    /// <summary>
    /// Checks if this cell is adjacent to a road
    /// </summary>
    /// <returns></returns>
    public bool HasAdjacentRoad
    {
        get
        {
            // Returns true as soon as any adjacent cell holds a road item.
            foreach (Cell c in GetAdjacentCells())
            {
                IAppItem adjacentBoardItem = ItemFactory.LoadById<IAppItem>(c.ItemId);
                if (adjacentBoardItem.IsRoad)
                {
                    return true;
                }
            }
            return false;
        }
    }

    /// <summary>
    /// Refresh road display based upon its neighbors
    /// </summary>
    public void RefreshRoadDisplay()
    {
        // A road item that is not a base item is treated as a train station road piece.
        bool isTrainStationRoadPiece = !ItemUpgradeManager.Instance.IsBaseItem(this.ItemId);
        int roadPieceIndex = RoadPieceIndex(isTrainStationRoadPiece);
        // Refreshes only when the mask changes. The first call always refreshes when the new index
        // is non-negative, because the stored value starts at -1.
        if (_currentRoadPieceIndex != roadPieceIndex)
        {
            _currentRoadPieceIndex = roadPieceIndex;
            RefreshCellItem();
        }
    }

    /// <summary>
    /// Builds a bit mask from walkable paths to the four neighbouring tiles: left (x-1) is 8, right
    /// (x+1) is 4, forward (z-1) is 2 and rear (z+1) is 1. Train station pieces start from a
    /// configured default index, and the direction bits are ORed onto it. Example: left and rear
    /// open gives 8 | 1 = 9.
    /// </summary>
    private int RoadPieceIndex(bool isTrainStationRoadPiece)
    {
        int result = 0;

        if (isTrainStationRoadPiece)
        {
          result = GameContextModel<AppConstantsMessage, AppConstants>.Instance.TrainStationRoadPieceDefaultIndex;
        }

        Vector3 position = this.gameObject.transform.position;

        Vector3 leftPosition = new Vector3(position.x - 1, position.y, position.z);
        Vector3 rightPosition = new Vector3(position.x + 1, position.y, position.z);
        Vector3 forwardPosition = new Vector3(position.x, position.y, position.z - 1);
        Vector3 rearPosition = new Vector3(position.x, position.y, position.z + 1);

        if (PathfindingAgent.PathExists(position, leftPosition, false)) {
            result |= 8;
        }
        if (PathfindingAgent.PathExists(position, rightPosition, false)) {
            result |= 4;
        }
        if (PathfindingAgent.PathExists(position, forwardPosition, false)) {
            result |= 2;
        }
        if (PathfindingAgent.PathExists(position, rearPosition, false)) {
            result |= 1;
        }

        return result;
    }

    public bool IsFourWayJunctionRoad {
        // A value of 15 means all four direction bits are set.
        get { return IsRoad && RoadPieceIndex(false) == 15; }
    }

    public void SetRoadConnectivity(bool connected)
    {
        // The first call always records the state and raises the set path, even when the value is
        // disconnected. Later calls act only when the value differs from IsRoadConnected.
        if (_connectState == RoadConnectState.NotSet) {
            _connectState = connected ? RoadConnectState.Connected : (RoadConnectState.Disconnected);
            RoadConnectivitySet();
        } else if (IsRoadConnected != connected) {
            _connectState = connected ? RoadConnectState.Connected : (RoadConnectState.Disconnected);
            RoadConnectivityChanged();
        }

    }

    private void RoadConnectivitySet() {
        // Refreshes before raising the event, so listeners see the rebuilt cell.
        RefreshCellItem();
        CellConnectivitySet(this);
    }

    private void RoadConnectivityChanged() {
        // Refreshes and notifies listeners first, then plays the HUD feedback for the new state.
        RefreshCellItem();
        CellConnectivityChanged(this);
        PlayRoadConnectionUIAnimations();
    }
    #endregion

    private void PlayRoadConnectionUIAnimations() {

        // No feedback is shown while the player is in road edit mode.
        if (Singleton<GameModeManager>.Instance.CurrentGameModeType == typeof(RoadEditMode)) {
            return;
        }

        if (IsRoadConnected) {

            // First look for HUDPopulationImage
            RectTransform imageTransform = null;
            string imageUrl = null;
            int count = 1;
            float delay = 0.1f;

            if (AppCellInfo.GetPopulation() > 0) {
                imageTransform = Registry<RectTransform>.Instance.NamedObject("HUD_POPULATION_IMAGE");
                imageUrl = "icon_population.png";
                // One flying icon is shown per 5 population, clamped to between 1 and 5. Example:
                // 12 gives 2, 3 gives 1 and 40 gives 5. Population takes precedence over mastery.
                count = Mathf.Clamp(AppCellInfo.GetPopulation() / 5, 1, 5);

            } else if (AppCellInfo.GetMasteryLevel() > 0) {
                imageTransform = Registry<RectTransform>.Instance.NamedObject("HUD_MASTERY_STAR_IMAGE");
                imageUrl = "icon_mastery.png";
                count = AppCellInfo.GetMasteryLevel();
            }

            if (imageTransform != null && !string.IsNullOrEmpty(imageUrl)) {

                // Converts the cell's world position into a point on the HUD canvas, so icons fly
                // from the cell to the HUD image.
                Canvas canvas = imageTransform.GetComponentInParent<Canvas>();
                Vector3 worldPoint = canvas.GetUIWorldPoint(this.transform.position);

                if (count == 1) {
                    // A single icon flies without the stagger delay.
                    delay = 0f;
                }

                IFlyingObjectConfig config = new FlyingObjectConfig {
                    prefabName = "HUDFlyingObject",
                    startWorldPosition = worldPoint,
                    targetWorldPosition = imageTransform.position,
                    startSize = imageTransform.sizeDelta,
                    targetSize = imageTransform.sizeDelta,
                    imageUrl = imageUrl,
                    delay = delay,
                    count = count
                };

                FlyingObjectViewController.Present(new FlyingObjectViewController(config));
            }

        } else {

            string imageUrl = null;
            string countStr = null;

            if (AppCellInfo.GetPopulation() > 0) {
                imageUrl = "icon_population.png";
                // The "n0" format prints the whole number with the current culture's group
                // separators.
                countStr = AppCellInfo.GetPopulation().ToString("n0");

            } else if (AppCellInfo.GetMasteryLevel() > 0) {
                imageUrl = "icon_mastery.png";
                countStr = AppCellInfo.GetMasteryLevel().ToString("n0");
            }

            if (!string.IsNullOrEmpty(imageUrl) && !string.IsNullOrEmpty(countStr)) {
                // On disconnection, the lost population or mastery value floats above the cell as
                // text with its icon.
                WorldSpaceFloatingTextViewController.Present(new WorldSpaceFloatingTextViewController("FloatingTextPurchased",
                                                                                                    this.transform.position,
                                                                                                    countStr,
                                                                                                    imageUrl));
            }
        }
    }

    private void MovePrefabHeightByOffset() {

        // Searches inactive children too, and sets the world y directly to OffsetY while keeping x
        // and z.
        PrefabPositionHeightOffset heightOffset =
                                gameObject.GetComponentInChildren<PrefabPositionHeightOffset>(true);
        if (heightOffset != null) {
            transform.position = new Vector3(transform.position.x, heightOffset.OffsetY, transform.position.z);
        }
    }

    private void AddOnTapSound() {
        string audioAction = AppItem.AudioActionOnTap;
        // The tap sound component is attached only when the item defines a non-empty audio action.
        if (!String.IsNullOrEmpty(audioAction)) {
            AudioOnObjectTapEnded sounder = this.GetOrAddComponent<AudioOnObjectTapEnded>();
            sounder.ActionForAudio = audioAction;
        }
    }

    #region User Defined Nodes
    public int? GetNodeIdForUserDefinedNodeAtIndex(int nodeIndex)
    {
        UserDefinedNodeMessage nodeMessage;
        // Returns null when the cell has no nodes message or has no entry at that index.
        if (AppCellInfo.userDefinedNodesMessage != null && AppCellInfo.userDefinedNodesMessage.data.TryGetValue(nodeIndex, out nodeMessage))
        {
            return nodeMessage.nodeId;
        }
        return null;
    }

    public void SetNodeIdForUserDefinedNodeAtIndex(int nodeIndex, int nodeId)
    {
        // Creates the nodes message on first use, overwrites any existing entry at the index, and
        // only then queues a change event with the cell id, index and node id.
        UserDefinedNodeMessage nodeMessage = new UserDefinedNodeMessage();
        nodeMessage.nodeId = nodeId;

        if (AppCellInfo.userDefinedNodesMessage == null)
        {
            AppCellInfo.userDefinedNodesMessage = new UserDefinedNodesMessage();
        }
        AppCellInfo.userDefinedNodesMessage.data[nodeIndex] = nodeMessage;

        var changeEvent = new DecorationNodesSetUserDefinedNodeChangeEventMessage();
        changeEvent.Initialize(CellId, nodeIndex, nodeId);
        Singleton<ChangeEventController>.Instance.AddChangeEvent(changeEvent);
    }
    #endregion
}
//--------------------------------------------------------------------------------------------------
}
