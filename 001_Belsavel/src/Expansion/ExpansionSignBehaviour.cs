/*
 * The base class for the sign shown on an expansion the player can buy. Setup stores the id and
 * listener, has the subclass load the ExpansionModel, and loads a copy of the subclass's animator
 * controller. It then hands this sign to every ExpansionStateMachineBehaviour on that controller
 * and sets the two animator bools from the model, so the state machine starts where the expansion
 * stands. Later, StartExpansion and FinishExpansionTimer set those same bools to move the animator
 * on. Awake must run before Setup, because Setup uses the animator that Awake adds.
 */
using Belsavel.CellBoard;
using Belsavel.Core;
using UnityEngine;

namespace Belsavel.Expansion
{
    /// <summary>
    /// The sign on an expansion the player can buy: an animator walks it from offered to
    /// expanding to finished, reading the expansion's model. The sign's art goes on the art holder
    /// child.
    /// </summary>
    public abstract class ExpansionSignBehaviour : MonoBehaviour
    {
        private const string kArtHolderName = "ExpansionSignArtHolder";

        protected int _expansionId;
        protected IExpansionFeatureListener _listener;
        protected Animator _animator;

        /// <summary>
        /// Set by the subclass's LoadExpansionModel. The timing and cost properties below read it,
        /// so they need Setup to have run.
        /// </summary>
        protected ExpansionModel ExpansionModel { get; set; }

        protected abstract string AnimatorControllerName { get; }

        protected abstract void LoadExpansionModel(IExpansionFeatureDatasource datasource);

        protected IExpansionMessage ExpansionMessage
        {
            // Looked up on every read, so it follows the shared expansion list instead of a value
            // taken at Setup.
            get { return GameContextModel<ExpansionDictionaryMessage, SharedExpansionList>.Instance.GetExpansionById(_expansionId); }
        }

        public int ExpansionId
        {
            get { return _expansionId; }
        }

        /// <summary>
        /// The child holding the sign's art, made when the sign has none.
        /// </summary>
        public GameObject ExpansionSignArtHolder
        {
            get
            {
                Transform artHolder = transform.Find(kArtHolderName);
                // Reading this property can add a child. Later reads find that child by name.
                return artHolder != null ? artHolder.gameObject : transform.AddChild(kArtHolderName);
            }
        }

        protected virtual void Awake()
        {
            _animator = gameObject.GetOrAddComponent<Animator>();
        }

        protected virtual void OnDestroy()
        {
            if (ExpansionModel != null)
            {
                // The model is null if the sign is destroyed before Setup.
                ExpansionModel.CleanUp();
            }
        }

        /// <summary>
        /// Loads the expansion's model and starts the animator where the expansion stands.
        /// </summary>
        public virtual void Setup(int expansionId, IExpansionFeatureDatasource datasource, IExpansionFeatureListener listener)
        {
            _expansionId = expansionId;
            _listener = listener;
            LoadExpansionModel(datasource);

            RuntimeAnimatorController controller = Resources.Load<RuntimeAnimatorController>(AnimatorControllerName);
            if (controller != null)
            {
                // The animator gets a copy of the loaded controller, not the loaded asset itself.
                // If no controller is found, the animator keeps whatever controller it already
                // had.
                _animator.runtimeAnimatorController = Instantiate(controller);
            }
            // This runs after the controller is assigned, because the behaviours come from that
            // controller's states.
            foreach (ExpansionStateMachineBehaviour behaviour in _animator.GetBehaviours<ExpansionStateMachineBehaviour>())
            {
                behaviour.ExpansionBehaviour = this;
            }

            // A started expansion whose time has run out sets both bools to true. For example,
            // IsStarted with TimeLeft 0 starts the animator on the finished side.
            _animator.SetBool("ExpansionStarted", ExpansionModel.IsStarted);
            _animator.SetBool("ExpansionTimerFinished", IsExpansionTimerFinished);
        }

        /// <summary>
        /// Compares against the full path hash of layer 0's current state, so callers must pass a
        /// full path hash, not a short name hash.
        /// </summary>
        protected bool IsCurrentState(int stateHash)
        {
            return _animator.GetCurrentAnimatorStateInfo(0).fullPathHash == stateHash;
        }

        /// <summary>
        /// The board hears of the start first, then the user's expansion begins.
        /// </summary>
        public bool StartExpansion()
        {
            // The listener is asked only after the model allows the start, and the model starts
            // only if the listener agreed. Either refusal leaves both the model and the animator
            // unchanged.
            if (!ExpansionModel.CanStartUserExpansion() || !_listener.StartUserExpansion(_expansionId))
            {
                return false;
            }

            ExpansionModel.StartUserExpansion();
            _animator.SetBool("ExpansionStarted", true);
            return true;
        }

        public long Maturity
        {
            get { return ExpansionModel.Maturity; }
        }

        public long TimeLeft
        {
            get { return ExpansionModel.TimeLeft; }
        }

        public long TimeElapsed
        {
            get { return ExpansionModel.TimeElapsed; }
        }

        public int FertilizeCost
        {
            get { return ExpansionModel.FertilizeCost; }
        }

        public bool IsExpansionTimerFinished
        {
            // The timer counts as finished only once the expansion has started: an unstarted
            // expansion with TimeLeft 0 gives false.
            get { return ExpansionModel.IsStarted && ExpansionModel.TimeLeft <= 0; }
        }

        public void FinishExpansionTimer()
        {
            _animator.SetBool("ExpansionTimerFinished", true);
        }

        public virtual bool ExpansionFertilize()
        {
            return ExpansionModel.FertilizeExpansion();
        }
    }
}
