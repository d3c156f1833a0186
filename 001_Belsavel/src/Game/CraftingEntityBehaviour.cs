/*
 * Base behaviour for board entities that craft through a global craft queue. Awake copies the
 * animator controller named by the subclass, links its state machine behaviours back to this
 * object, creates the doober controller and subscribes to the global enqueue and store events.
 * Start resolves the entity, queue and cell ids, makes sure the queue exists, builds the craft
 * list datasource, runs the subclass hook and sets the first animator state. Queue events for
 * other queues are ignored. The doober methods create one collectable view per finished queue
 * slot.
 */
using UnityEngine;
using System.Collections;
using Belsavel.CellBoard;
using Belsavel.GlobalCraftQueue;
using Belsavel.Core;
using Belsavel.Crafting;

namespace Belsavel.Game
{
  public class CraftingEntityBehaviour : MonoBehaviour, IEntityBehaviour
  {
    public const string kDooberContainerName = "DooberContainer";
    
    protected Animator _animator;
    private IDooberController _dooberController;
    
    public event System.Action OnCraftEnqueued = delegate {};
    public event System.Action OnCraftCollected = delegate {};
    
    public Transform Pivot { get; protected set; }
    public int EntityId { get; private set; }
    public ulong CellId { get; private set; }
    public int CraftQueueId { get; private set; }
    public Transform DooberContainer { get; private set; }
    
    public ICraftIdListDatasource CraftIdListDatasource { get; set; }
    
    void Awake()
    {
      _animator = gameObject.GetOrAddComponent<Animator>();
      // Subclasses name the controller resource through StateMachineName. A copy of the loaded
      // controller is assigned, so this entity does not animate the shared loaded asset.
      _animator.runtimeAnimatorController = Instantiate(Resources.Load<RuntimeAnimatorController>(StateMachineName())) as RuntimeAnimatorController;
      
      // This has to run after the controller is assigned, because GetBehaviours reads the state
      // machine behaviours from the current controller.
      foreach ( CraftingEntityStateMachineBehaviour behaviour in _animator.GetBehaviours<CraftingEntityStateMachineBehaviour>()) {
        behaviour.CraftingBehaviour = this;
      }

      // Falls back to this transform when no doober container has been found yet.
      // RefreshDooberContainer re-points the controller once a container exists.
      _dooberController = new CarouselDooberController(DooberContainer ?? transform);

      GlobalCraftQueueManager.OnGlobalCraftEnqueued += HandleGlobalCraftEnqueued;
      GlobalCraftQueueManager.OnGlobalCraftStored += HandleGlobalCraftStored;

      // The subclass hook runs last, so it can rely on the animator, the doober controller and the
      // event subscriptions already being in place.
      HandleAwake();
    }
    
    void Start()
    {
      var entityBehaviour = gameObject.GetComponent<EntityBehaviour>();
      if (entityBehaviour != null && entityBehaviour.EntityMessage != null)
      {
        // If there is no EntityBehaviour or entity record, CraftQueueId keeps its default of 0,
        // and the queue record at 179 is loaded with that id.
        EntityId = entityBehaviour.EntityMessage.entityId;
        var entityMessage = AppEntityList.Instance.LoadById(EntityId);
        if (entityMessage != null)
        {
          CraftQueueId = entityMessage.globalCraftQueueId;

          //v2 crafting: make sure we have a queue
          GlobalCraftQueueManagerFactory.GetGlobalCraftQueueManager().AddIndividualGlobalCraftQueueIfMissing(CraftQueueId);
        }
      }

      var cell = gameObject.GetComponentInParent<Cell>();
      if (cell != null)
      {
        CellId = cell.CellId;
      }
      
      AppGlobalCraftQueueMessage craftQueueMessage = AppGlobalCraftQueueList.Instance.LoadById(CraftQueueId);
      CraftIdListDatasource = new AppGlobalCraftQueue(craftQueueMessage);
      
      // HandleStart runs before the refresh, so subclass references such as the parent industry
      // cell are found before the animator state is chosen.
      HandleStart();

      RefreshAnimatorState();
    }

    void OnDestroy()
    {
      // The queue manager events are static, so they would keep calling this object after it is
      // destroyed unless the handlers are removed here.
      GlobalCraftQueueManager.OnGlobalCraftEnqueued -= HandleGlobalCraftEnqueued;
      GlobalCraftQueueManager.OnGlobalCraftStored -= HandleGlobalCraftStored;
      
      if (_dooberController != null)
      {
        _dooberController.Cleanup();
        _dooberController = null;
      }
      
      HandleOnDestroy();
    }

    public virtual void RefreshAnimatorState() {}
    

    protected virtual string StateMachineName() { return string.Empty;}
    protected virtual void HandleAwake() {}
    protected virtual void HandleStart() {}
    protected virtual void HandleOnDestroy() {}
    
    public void HandleGlobalCraftEnqueued(int craftQueueId, int unused)
    {
      // The second argument is ignored. Only events for this entity's own queue refresh the
      // animator, and the refresh happens before listeners of OnCraftEnqueued are told.
      if (craftQueueId != CraftQueueId)
      {
        return;
      }
      RefreshAnimatorState();
      OnCraftEnqueued();
    }
    
    public void HandleGlobalCraftStored(int craftQueueId, int unused)
    {
      if (craftQueueId != CraftQueueId)
      {
        return;
      }
      
      RefreshAnimatorState();
      OnCraftCollected();
    }
    
    // Dooberview related API
    public void GenerateDooberForCraft(int craftId)
    {
      // The container is looked up again on every call and falls back to this transform, so the
      // doober still has a parent if the child is missing.
      DooberContainer = transform.Find(kDooberContainerName);
      if (DooberContainer == null)
      {
        DooberContainer = transform;
      }
      
      CraftDooberViewController dooberView = new CraftDooberViewController(DooberContainer, craftId, CraftQueueId);
      CraftDooberViewController.Present(dooberView);
      // The view is presented first and then handed to the controller, which later collects it or
      // removes it.
      _dooberController.Add(dooberView);
    }
    
    public void GenerateDooberForCraftWithDelay(int craftId, float delay)
    {
      // Unity stops the coroutine if this object is destroyed or deactivated, so in that case no
      // doober is created.
      StartCoroutine(GenerateDooberForCraftAfterDelay(craftId, delay));
    }
    
    private IEnumerator GenerateDooberForCraftAfterDelay(int craftId, float delay)
    {
      yield return new WaitForSeconds(delay);
      GenerateDooberForCraft(craftId);
    }
    
    // Returns -1 if no crafts in the queue are finished
    public int GetLastFinsihedSlotIndex()
    {
      int lastFinishedIndex = -1;
      long now = Belsavel.Core.TimeUtils.Now;
      UserGlobalCraftQueueMessage message = UserGlobalCraftQueueList.Instance.LoadByCraftQueueId(CraftQueueId);
      // Every slot is checked without breaking early, so the last finished index wins. For
      // remaining times [0, 0, 30] the result is 1, and if no slot has finished it is -1.
      for (int i = 0; i < message.queueCrafts.Count; i++)
      {
        if (GlobalCraftQueueManagerFactory.GetGlobalCraftQueueManager().TimeRemainingUntilSlotFinishes(CraftQueueId, i, now) <= 0)
        {
          lastFinishedIndex = i;
        }
      }
      
      return lastFinishedIndex;
    }
    
    public int RefreshDoobers()
    {
      // All doobers are cleared first, so calling this repeatedly does not stack duplicates. Each
      // finished slot then gets exactly one doober, and the return value matches
      // GetLastFinsihedSlotIndex.
      RemoveAllDoobers();
      int lastFinishedIndex = -1;
      long now = Belsavel.Core.TimeUtils.Now;
      UserGlobalCraftQueueMessage message = UserGlobalCraftQueueList.Instance.LoadByCraftQueueId(CraftQueueId);
      for (int i = 0; i < message.queueCrafts.Count; i++)
      {
        if (GlobalCraftQueueManagerFactory.GetGlobalCraftQueueManager().TimeRemainingUntilSlotFinishes(CraftQueueId, i, now) <= 0)
        {
          lastFinishedIndex = i;
          GenerateDooberForCraft(message.queueCrafts[i].craftId);
        }
      }
      return lastFinishedIndex;
    }

    public void CollectNextDoober()
    {
      if (_dooberController != null)
      {
        _dooberController.CollectNext();
      }
    }

    private void RemoveAllDoobers()
    {
      if (_dooberController != null)
      {
        _dooberController.RemoveAll();
      }
    }

    protected void RefreshDooberContainer()
    {
      // Unlike GenerateDooberForCraft there is no fallback here. If the child is not found the
      // container stays null and the controller keeps its current parent.
      DooberContainer = transform.Find(kDooberContainerName);
      
      if (_dooberController != null && DooberContainer != null)
      {
        _dooberController.RefreshContainer(DooberContainer);
      }
    }
  }
}
