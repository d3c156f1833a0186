/*
 * Industry department on a cell, driven by the "IndustryDepartmentStateMachine" animator. It maps
 * the parent IndustryCellBehaviour's build state and the crafting queue's timing onto the
 * Building, NeedsTap, Crafting and Idle animator flags. While crafting it also sets "isWorking" on
 * an optional visual animator. Setup points tap, drag and selection input at the parent industry
 * cell and runs again on every cell item refresh. Once the cell's MultiEntityItem has loaded its
 * items, the visual animator and the CTA and doober containers are bound. The data properties
 * forward to the industry cell for the crafting and CTA UI.
 */
using System;
using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.GlobalCraftQueue;
using UnityEngine;
using Belsavel.Crafting;
using Belsavel.InputHandling;
using Belsavel.Actions;

namespace Belsavel.Game
{
  public class DepartmentEntityBehaviour : CraftingEntityBehaviour, IAppUpgradingDelegate, ISelectionSubscriber
  {
    //animator = control crafting animations
    private IndustryCellBehaviour _industryCellBehaviour;
    private Cell _cell;
    private MultiEntityItem _entityItem;
    
    // visual animator: control the animation of the stove visual
    // null when there is no stove animation
    private Animator _visualAnimator;

    [SerializeField]
    private CTATappableBehaviour _cta;
    [SerializeField]
    private TappableObject _tappableObject;
    [SerializeField]
    private DragForwardingObject _dragForwardingObject;
    [SerializeField]
    private SelectionForwardingObject _selectionForwardingObject;
    [SerializeField]
    private PerformActionOnSelectedBehaviour _selectionBehaviour;

    /// <summary>
    /// -1 means no item is highlighted. ClearHighlightedItemId restores it, including on managed
    /// deselection.
    /// </summary>
    public int HighlightedItemId = -1;
    
    /// <summary>
    /// Invoked only after the visual animator and the containers have been refreshed for the loaded
    /// items.
    /// </summary>
    public Action OnEntityItemsLoaded = delegate {};
    
    protected override void HandleAwake()
    {
      // Base Awake calls this hook, so Pivot is set before Start.
      Pivot = gameObject.transform;
    }

    protected override void HandleStart()
    {
      _cell = gameObject.GetComponentInParent<Cell>();
      if (_cell != null)
      {
        // Every later item refresh reruns Setup, which finds the industry cell again and
        // recomputes the animator state.
        _cell.CellItemRefreshed += HandleCellItemRefreshed;
        _entityItem = _cell.GetComponent<MultiEntityItem>();
        if(_entityItem != null) //this could be null if we are in an existing industry block
        {
          //if the items are already loaded we can go ahead and handle the items loaded event
          if(_entityItem.AreEntityItemsLoaded)
          {
            // Items that are already loaded are handled immediately, because the event would not
            // fire for them again.
            HandleEntityItemsLoaded();
          }
          else //wait for the event
          {
            _entityItem.EntityItemsLoaded += HandleEntityItemsLoaded;
          }
        }
      }
      
      if (_selectionBehaviour)
      {
        //HACK hardcoding in a slight offset so it's not so totally centered. Since this assumes the way the department is facing, there's a chance it goes wrong if the art gets reworked
        //this also assumes that going towards the camera from the department is an ok way to approach it
        Vector3 offset = Camera.main.transform.forward.normalized *.5f;
        offset.y = 0;
        // Uses the cell's transform when a parent cell exists, and this object's transform
        // otherwise.
        _selectionBehaviour.Action = new GameActionCenterCameraOnTransform(!_cell ? transform : _cell.transform, offset);
      }
      // Setup already refreshes the animator, and base Start refreshes it again right after this
      // hook returns.
      Setup();
    }

    protected override void HandleOnDestroy()
    {
      if (_cell != null)
      {
        _cell.CellItemRefreshed -= HandleCellItemRefreshed;
      }
      if(_entityItem != null)
      {
        _entityItem.EntityItemsLoaded -= HandleEntityItemsLoaded;
      }
    }
    
    protected override string StateMachineName() { return "IndustryDepartmentStateMachine"; }
    
    public override void RefreshAnimatorState()
    {
      // All four flags are cleared first, so at most one is set afterwards. If there is no
      // industry cell, all four stay false.
      ResetAnimator();
      if (_industryCellBehaviour != null)
      {
        if (_industryCellBehaviour.IsDepartmentInBuildingState(EntityId))
        {
          // While building, the crafting contextual UI is removed. A timer that has run out means
          // the player must tap to finish, so NeedsTap is set instead of Building.
          ContextualCellBehaviour.RemoveContextualCellBehaviour<CraftingViewController>(this);
          if (_industryCellBehaviour.TimeLeft <= 0)
          {
            SetupNeedsTapState();
          }
          else
          {
            SetupBuildingState();
          }
        }
        else
        {
          // The contextual crafting behaviour is only added if none is present, so repeated
          // refreshes do not add a second one.
          if(GetComponent<ContextualCellBehaviour>() == null)
          {
            ContextualCellBehaviour.AddContextualCellBehaviour<CraftingViewController>(this);
          }
          
          var craftingMgr = GlobalCraftQueueManagerFactory.GetGlobalCraftQueueManager();
          var queue = UserGlobalCraftQueueList.Instance.LoadByCraftQueueId(CraftQueueId);
          // when queue is empty or last queue slot time is 0 then idle, otherwise crafting
          if (!queue.queueCrafts.IsEmpty() && craftingMgr.TimeRemainingUntilSlotFinishes(CraftQueueId, queue.queueCrafts.Count - 1, TimeUtils.Now) > 0)
          {
            SetupCraftingState();
          }
          else
          {
            SetupIdleState();
          }
        }
      }
    }
    
    private void HandleCellItemRefreshed(Cell sender)
    {
      Setup();
    }
    
    private void Setup()
    {
      // The parent industry cell is looked up again on every call, because a cell item refresh can
      // change it.
      _industryCellBehaviour = gameObject.GetComponentInParent<IndustryCellBehaviour>();
      if (_industryCellBehaviour != null)
      {
        if (_tappableObject != null)
        {
          _tappableObject.listener = _industryCellBehaviour.gameObject;
        }
        
        if (_dragForwardingObject != null)
        {
          _dragForwardingObject.listener = _industryCellBehaviour.gameObject;
          // Drag forwarding gets its listener but stays disabled.
          _dragForwardingObject.enabled = false;
        }

        if (_selectionForwardingObject != null)
        {
          _selectionForwardingObject.AddForwardingTarget(_industryCellBehaviour.gameObject.GetComponent<EditableItemEditModeHandler>());
        }
      }

      RefreshAnimatorState();
    }

    private void HandleEntityItemsLoaded()
    {
      SetupVisualAnimator();
      RefreshContainers();
      OnEntityItemsLoaded.Invoke();
    }

    private void RefreshContainers()
    {
      if (_cta != null)
      {
        _cta.RefreshContainer();
      }
      RefreshDooberContainer();
    }

    private void SetupVisualAnimator()
    {
      // Reads the cell's loaded item, so this may only run after the entity items have loaded. The
      // visual animator starts in step with the current Crafting flag.
      _visualAnimator = _cell.item.LoadedItem.GetComponent<Animator>();
      if (_visualAnimator != null && _animator != null)
      {
        _visualAnimator.SetBool("isWorking", _animator.GetBool("Crafting"));
      }
    }

    private void ResetAnimator()
    {
      _animator.SetBool("Building", false);
      _animator.SetBool("NeedsTap", false);
      _animator.SetBool("Crafting", false);
      _animator.SetBool("Idle", false);
      if (_visualAnimator != null)
      {
        _visualAnimator.SetBool("isWorking", false);
      }
    }
    
    private void SetupBuildingState()
    {
      _animator.SetBool("Building", true);
    }

    private void SetupNeedsTapState()
    {
      _animator.SetBool("NeedsTap", true);

    }

    private void SetupIdleState()
    {
      _animator.SetBool("Idle", true);

      if (_visualAnimator != null)
      {
        _visualAnimator.SetBool("isWorking", false);
      }
    }
    
    private void SetupCraftingState()
    {
      _animator.SetBool("Crafting", true);

      if (_visualAnimator != null)
      {
        _visualAnimator.SetBool("isWorking", true);
      }
    }
    
    public int StorageAvailableForCraft(int craftId)
    {
      AppCraftMessage craftMessage = AppCraftList.Instance.LoadById(craftId);
      if (craftMessage == null)
      {
        // An unknown craft id reports no space. Otherwise the result is the board's free space for
        // the craft's product item.
        return 0;
      }
      return BoardStorageManager.Instance.GetAvailableSpaceForItem(craftMessage.ProductItemId);
    }
    
    public StorageCellBehaviour StorageBehaviourForCraft(int craftId)
    {
      AppCraftMessage craftMessage = AppCraftList.Instance.LoadById(craftId);
      if (craftMessage == null)
      {
        return null;
      }
      // Maps the product item to a storage type and then to that type's storage cell. An unknown
      // craft id returns null.
      int storageType = BoardStorageManager.Instance.GetStorageTypeForItem(craftMessage.ProductItemId);
      return BoardStorageManager.Instance.GetStorageCellForType(storageType);
    }

    public void TapToFinishBuilding()
    {
      _industryCellBehaviour.FinishBuilding();
      // Refreshing right after finishing moves the department out of the Building or NeedsTap
      // state.
      RefreshAnimatorState();
    }

    public void ClearHighlightedItemId()
    {
      HighlightedItemId = -1;
    }

    #region IDepartmentEntityDataSource
    public int BuildingItemId
    {
      get
      {
        return _industryCellBehaviour.ItemId;
      }
    }
    
    public string BuildingItemName
    {
      get
      {
        return _industryCellBehaviour.BuildingItemName;
      }
    }
    
    public string BuildingItemImageName
    {
      get
      { 
        return _industryCellBehaviour.BuildingItemImageName;
      }
    }
    
    public string BuildingItemPrefabName
    {
      get
      {
        return _industryCellBehaviour.BuildingItemPrefabName;
      }
    }
    
    public int Population 
    { 
      get
      {
        // Departments report no population.
        return 0;
      }
    }
    
    public long Maturity
    {
      get
      {
        return _industryCellBehaviour.Maturity;
      }
    }
    
    public long MatureTime
    {
      get
      {
        return _industryCellBehaviour.MatureTime;
      }
    }
    
    public long TimeLeft
    {
      get
      {
        return _industryCellBehaviour.TimeLeft;
      }
    }
    
    public long TimeElapsed
    {
      get
      {
        return _industryCellBehaviour.TimeElapsed;
      }
    }
    
    public long BuildStartTime
    {
      get
      {
        return _industryCellBehaviour.BuildStartTime;
      }
    }
    
    public int FertilizeCost
    {
      get
      {
        return _industryCellBehaviour.FertilizeCost;
      }
    }
    
    public bool FertilizeBuilding()
    {
      // Returns the industry cell's result unchanged.
      if (!_industryCellBehaviour.FertilizeBuilding())
      {
        return false;
      }
      return true;
    }

    public ulong CellId
    {
      get
      {
        // Reads the parent cell found in HandleStart, so it needs a parent Cell to exist.
        return _cell.CellId;
      }
    }

    public void ShowCTA(String ctaStateName, ICTATap del)
    {
      // _cta is serialized, and both CTA methods use it without a null check.
      _cta.ShowTappableCTAForState(ctaStateName, del);
    }

    public void HideCTA()
    {
      _cta.HideCTA();
    }

    #endregion

    #region ISelectionSubscriber
    public void OnManagedSelection()
    {
      
    }
    
    public void OnManagedDeselection()
    {
      ClearHighlightedItemId();
    }

    public bool IsActive()
    {
      // Checks only this object's own active flag, not whether its parents are active.
      return gameObject.activeSelf;
    }
    #endregion
  }
}
