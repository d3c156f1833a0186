/*
 * Runs one crafting cell on the board by pairing the cell's stored data with craft, harvest and
 * collect models and an Animator state machine. On Awake it resolves the Cell and looks up that
 * cell's data in the shared board by id. It then builds the three models through overridable
 * factory methods and sets up the Animator. Each action asks its model first and updates Animator
 * parameters only when the model accepts, so the Animator follows the model's state. State queries
 * read the Animator's current state on layer 0.
 */
using System;
using Belsavel.CellBoard;
using UnityEngine;

using Belsavel.Core;
using Belsavel.InputHandling;

namespace Belsavel.Crafting
{
    [RequireComponent(typeof(TappableObject))]
    [RequireComponent(typeof(Cell))]
    [ShouldAttachWhileBuilding(false)]
    public class CraftCellBehaviour : MonoBehaviour
    {
        /// <summary>
        /// The Animator layer that IsCurrentState reads; the state hashes below are matched on this
        /// layer.
        /// </summary>
        protected const int kCraftStateLayer = 0;
        
        /// <summary>
        /// Hashes of full state paths, including the "Base Layer." prefix, because IsCurrentState
        /// compares them against fullPathHash. They must match the state names in the loaded
        /// controller.
        /// </summary>
        protected static int kIdleState = Animator.StringToHash("Base Layer.Idle");
        protected static int kCraftingState = Animator.StringToHash("Base Layer.Crafting");
        protected static int kReadyToCollectHarvestState = Animator.StringToHash("Base Layer.ReadyToHarvest");
        protected static int kReadyToCollectState = Animator.StringToHash("Base Layer.ReadyToCollect");
        
        public Cell Cell { get; protected set; }
        protected ICellMessage CellMessage { get; set; }
        
        protected ICraftModel CraftModel { get; set; }
        protected IHarvestCraftModel HarvestModel { get; set; }
        protected ICollectCraftModel CollectModel { get; set; }

        /// <summary>
        /// Starts as an empty delegate, so the tap handler can invoke it without a null check.
        /// </summary>
        public Action OnSelected = () => { };

        protected Animator _animator;

        /// <summary>
        /// The name passed to Resources.Load for the controller; subclasses override it to load
        /// another controller.
        /// </summary>
        protected virtual string AnimatorControllerName
        {
            get
            {
                return "CraftStateMachine";
            }
        }
        
        #region object lifecycle

        void Awake()
        {
            HandleOnAwake();
        }
        
        void OnDestroy()
        {
            HandleOnDestroy();
        }
        
        /// <summary>
        /// The order matters. The Cell supplies the id used for the data lookup and the models, and
        /// the state machine is set up last because it reads CellMessage and SecondaryItemId.
        /// </summary>
        protected virtual void HandleOnAwake()
        {
            this.Cell = gameObject.GetRequiredComponent<Cell>();

            var cellId = Cell.CellId;
            CellMessage = GameContextModel<BoardMessage, SharedBoard>.Instance.GetCellById(cellId);
            
            this.CraftModel = LoadCraftModel(cellId);
            this.HarvestModel = LoadHarvestCraftModel(cellId);
            this.CollectModel = LoadCollectCraftModel(cellId);

            SetupStateMachine();
        }
        
        protected virtual void HandleOnDestroy()
        {
            CleanupStateMachine();
        }

        protected virtual ICraftModel LoadCraftModel(ulong cellId)
        {
            return new CraftModel(cellId);
        }

        protected virtual IHarvestCraftModel LoadHarvestCraftModel(ulong cellId)
        {
            return new HarvestCraftModel(cellId);
        }

        protected virtual ICollectCraftModel LoadCollectCraftModel(ulong cellId)
        {
            return new CollectCraftModel(cellId);
        }

        protected virtual void SetupStateMachine()
        {
            _animator = gameObject.GetOrAddComponent<Animator>();
            // Instantiating the loaded asset gives this cell its own copy of the controller
            // instead of changing the shared resource.
            _animator.runtimeAnimatorController = (RuntimeAnimatorController)GameObject.Instantiate(Resources.Load<RuntimeAnimatorController>(AnimatorControllerName));
            
            // Each state behaviour in the controller gets a reference back to this component.
            var behaviours = _animator.GetBehaviours<CraftStateMachineBehaviour>();
            foreach (var behaviour in behaviours)
            {
                behaviour.CraftCellBehaviour = this;
            }
            
            // Seeds the parameters from the stored cell data, so the state machine can reach the
            // state that matches saved progress.
            _animator.SetInteger("CraftId", CellMessage.BaseCell.craftId);
            _animator.SetInteger("SecondaryItemId", SecondaryItemId);
            _animator.SetBool("CraftMaturityReached", CellMessage.BaseCell.IsFertilized());
        }

        private void CleanupStateMachine()
        {
            gameObject.RemoveComponent<Animator>();
        }

        #endregion

        #region Input events
        void OnObjectTapEnded(TappableObject tappableObject)
        {
            OnSelected();
        }
        #endregion

        #region state information
        
        /// <summary>
        /// Returns false until SetupStateMachine has created the Animator.
        /// </summary>
        public bool IsCurrentState(int stateHash)
        {
            if (_animator == null)
            {
                return false;
            }
            
            return _animator.GetCurrentAnimatorStateInfo(kCraftStateLayer).fullPathHash == stateHash;
        }

        public bool IsIdle()
        {
            return IsCurrentState(kIdleState);
        }

        public bool IsCrafting()
        {
            return IsCurrentState(kCraftingState);
        }

        public bool IsReadyToCollect()
        {
            return IsCurrentState(kReadyToCollectState);
        }

        public bool IsReadyToHarvest()
        {
            return IsCurrentState(kReadyToCollectHarvestState);
        }
        #endregion

        #region lifecycle helpers

        /// <summary>
        /// Fails without a Cell or when the model refuses, so the Animator hears only of crafts the
        /// model accepted.
        /// </summary>
        public virtual bool StartCraft(int craftId)
        {
            if (Cell == null)
            {
                return false;
            }

            if (!this.CraftModel.StartCraft(craftId))
            {
                return false;
            }
            
            _animator.SetInteger("CraftId", craftId);

            return true;

        }

        public virtual bool Fertilize()
        {
            if (!this.CraftModel.Fertilize())
            {
                return false;
            }

            // This is the same parameter that SetupStateMachine seeds from IsFertilized.
            _animator.SetBool("CraftMaturityReached", true);

            return true;
        }

        public long CraftTimeRemaining
        {
            get
            {
                return CraftModel.CraftTimeRemaining;
            }
        }

        public long CraftTimeElapsed
        {
            get
            {
                return CraftModel.CraftTimeElapsed;
            }
        }

        public long CraftMaturity
        {
            get
            {
                return this.CraftModel.CraftMaturity;
            }
        }

        public int FertilizeCost
        {
            get
            {
                return this.CraftModel.FertilizeCost;
            }
        }

        public int SecondaryItemId
        {
            get
            {
                // Returns 0 before the cell data is loaded; otherwise the stored id is cast to
                // int.
                if (CellMessage == null)
                {
                    return 0;
                }
                
                return (int)CellMessage.BaseCell.secondaryItemId;
            }
        }

        public int CraftId
        {
            get
            {
                if (CellMessage == null)
                {
                    return 0;
                }
                
                return (int)CellMessage.BaseCell.craftId;
            }
        }

        #endregion

        #region collection
        public virtual bool HarvestCraft()
        {
            if (!HarvestModel.HarvestCraft())
            {
                return false;
            }
            
            // After a harvest, the product id is read from the updated cell data and CraftId is
            // reset to 0.
            _animator.SetInteger("SecondaryItemId", SecondaryItemId);
            _animator.SetInteger("CraftId", 0);
            return true;
        }

        public virtual bool CollectCraft()
        {
            if (!CollectModel.CollectCraft())
            {
                return false;
            }
            
            // Mirrors the default CollectCraftModel, which clears the cell's secondary item and
            // its fertilized flag.
            _animator.SetInteger("SecondaryItemId", 0);
            _animator.SetBool("CraftMaturityReached", false);
            return true;
        }
        #endregion
    }
}
