/*
 * Extends the board expansion feature so that the app model recounts in-progress areas after base
 * initialization. It also finds the first child of the expansion view container that carries an
 * expansion sign; it returns null when the container is missing or empty.
 */
using Belsavel.Expansion;
using Belsavel.Game;
using UnityEngine;

namespace Belsavel.CellBoard
{
    public class AppBoardExpansionFeature : BoardExpansionFeature
    {

        protected AppBoardExpansionFeatureModel AppModel
        {
            get { return (AppBoardExpansionFeatureModel)Model; }
        }

        protected override void Initialize()
        {
            base.Initialize();
            AppModel.UpdateStartedUserExpansion();
        }

        public override GameObject GetAnyExpansionSign()
        {

            if (ExpansionViewContainer == null || ExpansionViewContainer.transform.childCount <= 0) { return null; }
            for (int i = 0; i < ExpansionViewContainer.transform.childCount; i++)
            {
                var obj = ExpansionViewContainer.transform.GetChild(i).gameObject;
                var exp = obj.GetComponentInChildren<ExpansionSignBehaviour>();
                if (exp != null) return obj;
            }

            return null;
        }
    }
}
