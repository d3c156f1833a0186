using Belsavel.Core;
using Belsavel.Expansion;
using UnityEngine;

namespace Belsavel.CellBoard
{
    /// <summary>
    /// The board's view of one expansion that is not finished. Its sign, a child of the view, is
    /// shown while the expansion borders the user's land and set up the first time it shows.
    /// </summary>
    public class ExpansionBehaviour : MonoBehaviour
    {
        protected int _expansionId;
        protected BoardExpansionFeatureModel _model;
        protected IExpansionFeatureListener _listener;

        private bool _signSetUp;

        public IExpansionMessage ExpansionMessage
        {
            get { return GameContextModel<ExpansionDictionaryMessage, SharedExpansionList>.Instance.GetExpansionById(_expansionId); }
        }

        public virtual void Setup(int expansionId, BoardExpansionFeatureModel model, IExpansionFeatureListener listener)
        {
            _expansionId = expansionId;
            _model = model;
            _listener = listener;
            BoardExpansionFeatureModel.OnExpansionAdded += HandleOnExpansionAdded;
            Reload();
        }

        protected virtual void OnDestroy()
        {
            BoardExpansionFeatureModel.OnExpansionAdded -= HandleOnExpansionAdded;
        }

        /// <summary>
        /// Shows or hides the sign as the expansion now stands.
        /// </summary>
        protected virtual void Reload()
        {
            ExpansionSignBehaviour sign = GetComponentInChildren<ExpansionSignBehaviour>(true);
            if (sign == null)
            {
                return;
            }

            // A hidden sign stays active, its art and collider off: deactivated, its animator would start again from its
            // default state and enter that state's behaviours a second time.
            bool showSign = ShouldShowExpansionSign();
            sign.ExpansionSignArtHolder.SetActive(showSign);
            sign.GetComponent<Collider>().enabled = showSign;
            if (showSign && !_signSetUp)
            {
                _signSetUp = true;
                sign.Setup(_expansionId, _model, _listener);
            }
        }

        /// <summary>
        /// Only an expansion that ever has a sign, is not finished and borders the land shows one.
        /// </summary>
        protected virtual bool ShouldShowExpansionSign()
        {
            IExpansionMessage expansion = ExpansionMessage;
            if (expansion == null || expansion.BaseExpansion.NeverHasSign())
            {
                return false;
            }

            UserExpansionMessage userExpansion = _model.UserExpansion(_expansionId);
            if (userExpansion != null && userExpansion.IsComplete())
            {
                return false;
            }

            return _model.IsAdjacentExpansion(expansion);
        }

        /// <summary>
        /// A finished expansion changes which expansions border the land.
        /// </summary>
        protected virtual void HandleOnExpansionAdded(int expansionId)
        {
            Reload();
        }
    }
}
