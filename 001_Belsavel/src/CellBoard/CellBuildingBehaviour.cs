using Belsavel.Core;
using UnityEngine;

namespace Belsavel.CellBoard
{
    /// <summary>
    /// Drives a cell through its building with an animator: a game's states read the building's
    /// time from here and finish it. The cell must be on the board when this component wakes.
    /// </summary>
    [RequireComponent(typeof(Cell))]
    public abstract class CellBuildingBehaviour : MonoBehaviour
    {
        protected Cell _cell;
        protected Animator _animator;
        protected CellBuildingModel _cellBuildingModel;

        protected virtual string AnimatorControllerName
        {
            get { return "CellBuildingStateMachine"; }
        }

        void Awake()
        {
            _cell = gameObject.GetRequiredComponent<Cell>();
            _cellBuildingModel = LoadBuildingModel(_cell.CellId);
            HandleAwake();
            SetupStateMachine();
        }

        void OnDestroy()
        {
            HandleOnDestroy();
            CleanupStateMachine();
        }

        protected virtual void HandleAwake()
        {
        }

        protected virtual void HandleOnDestroy()
        {
        }

        protected virtual CellBuildingModel LoadBuildingModel(ulong cellId)
        {
            return new CellBuildingModel(cellId);
        }

        /// <summary>
        /// Each cell gets its own copy of the controller, and every building state the behaviour;
        /// the state starts as building while time is left and as finished otherwise.
        /// </summary>
        private void SetupStateMachine()
        {
            _animator = gameObject.GetOrAddComponent<Animator>();
            RuntimeAnimatorController controller = Resources.Load<RuntimeAnimatorController>(AnimatorControllerName);
            if (controller != null)
            {
                _animator.runtimeAnimatorController = Instantiate(controller);
            }

            foreach (CellBuildingStateMachineBehaviour behaviour in _animator.GetBehaviours<CellBuildingStateMachineBehaviour>())
            {
                behaviour.BuildingBehaviour = this;
            }

            if (TimeLeft > 0)
            {
                SetupBuildingState();
            }
            else
            {
                SetupFinishBuildingState();
            }
        }

        protected void CleanupStateMachine()
        {
            gameObject.RemoveComponent<Animator>();
        }

        protected abstract void SetupBuildingState();

        protected abstract void SetupFinishBuildingState();

        /// <summary>
        /// Moves the state machine on once the building's time has run out.
        /// </summary>
        public abstract void FinishBuildingTimer();

        /// <summary>
        /// The cell shows its finished item.
        /// </summary>
        protected void FinalizeBuilding()
        {
            _cell.FinalizeBuilding();
        }

        public int ItemId
        {
            get { return _cell.ItemId; }
        }

        public string BuildingItemName
        {
            get { return _cellBuildingModel.BuildingItemName; }
        }

        public string BuildingItemImageName
        {
            get { return _cellBuildingModel.BuildingItemImageName; }
        }

        public long Maturity
        {
            get { return _cellBuildingModel.Maturity; }
        }

        public long MatureTime
        {
            get { return _cellBuildingModel.MatureTime; }
        }

        public long TimeLeft
        {
            get { return _cellBuildingModel.TimeLeft; }
        }

        public long TimeElapsed
        {
            get { return _cellBuildingModel.TimeElapsed; }
        }

        public long BuildStartTime
        {
            get { return _cellBuildingModel.BuildStartTime; }
        }

        public int FertilizeCost
        {
            get { return _cellBuildingModel.FertilizeCost; }
        }

        public bool FertilizeBuilding()
        {
            return _cellBuildingModel.FertilizeBuilding();
        }
    }
}
