/*
 * State-machine behaviours for a city hall cell, each holding the CityHallCellBehaviour it acts
 * on. The idle and upgrade-ready states open the city hall view when the object is selected. The
 * ready-to-collect and upgrade-complete states show a call-to-action when the state is entered and
 * hide it when it is left. A tap on that call-to-action is handled the same as selecting the
 * object, and either collects revenue or completes the upgrade. Every selection handler deselects
 * before acting.
 */
using System;
using UnityEngine;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.CellBoard;
using Belsavel.UI;
using Belsavel.InputHandling;

namespace Belsavel.Game
{
    #region ICityHallStateMachineBehaviour
    /// <summary>
    /// Lets the owner assign the cell behaviour to any of these states. It must be set before
    /// SetupState runs, since the call-to-action states use it there.
    /// </summary>
    public interface ICityHallStateMachineBehaviour
    {
        CityHallCellBehaviour CityHallBehaviour { get; set; }
    }
    #endregion ICityHallStateMachineBehaviour

    #region CityHallIdleStateMachineBehaviour
    public class CityHallIdleStateMachineBehaviour : SelectableObjectStateMachineBehaviour, ICityHallStateMachineBehaviour
    {
        public CityHallCellBehaviour CityHallBehaviour
        {
            get;
            set;
        }

        protected override void OnObjectSelected ()
        {
            // present city Hall view
            Singleton<SelectionManager>.Instance.Deselect ();
            CityHallViewController.Present (new CityHallViewController(CityHallBehaviour), ViewPresentation.Immediate);
        }
    }
    #endregion CityHallIdleStateMachineBehaviour 

    #region CityHallReadyToCollectStateMachineBehaviour
    public class CityHallReadyToCollectStateMachineBehaviour : SelectableObjectStateMachineBehaviour, ICityHallStateMachineBehaviour, ICTATap
    {
        [SerializeField]
        private string ctaStateName = String.Empty;

        public CityHallCellBehaviour CityHallBehaviour
        {
            get;
            set;
        }

        protected override void SetupState ()
        {
            base.SetupState();

            // An empty serialized name falls back to the concrete class name, for example
            // CityHallReadyToCollectStateMachineBehaviour, and the fallback is kept for later
            // entries.
            if(string.IsNullOrEmpty(this.ctaStateName))
            {
                this.ctaStateName = GetType().Name;
            }
            CityHallBehaviour.ShowCTA(this.ctaStateName, this);
        }

        protected override void CleanupState ()
        {
            base.CleanupState();

            CityHallBehaviour.HideCTA();
        }

        /// <summary>
        /// A call-to-action tap takes the same path as selecting the object.
        /// </summary>
        public void OnCTATap()
        {
            OnObjectSelected();
        }

        protected override void OnObjectSelected ()
        {
			Singleton<SelectionManager>.Instance.Deselect ();
            // Revenue is collected as of the current time.
            CityHallBehaviour.CollectRevenue(TimeUtils.Now);
        }
    }
    #endregion CityHallReadyToCollectStateMachineBehaviour

    #region CityHallUpgradeCompleteStateMachineBehaviour
    public class CityHallUpgradeCompleteStateMachineBehaviour : SelectableObjectStateMachineBehaviour, ICityHallStateMachineBehaviour, ICTATap
    {
        [SerializeField]
        private string ctaStateName = String.Empty;

        public CityHallCellBehaviour CityHallBehaviour
        {
            get;
            set;
        }

        protected override void SetupState ()
        {
            base.SetupState();

            // pre-pool the upgraded city hall prefab
            PrefabPooler.PoolPrefab(CityHallBehaviour.UpgradedCityHallItemPrefabName, 1, null);

            if(string.IsNullOrEmpty(this.ctaStateName))
            {
                this.ctaStateName = GetType().Name;
            }
            CityHallBehaviour.ShowCTA(this.ctaStateName, this);
        }

        protected override void CleanupState ()
        {
            base.CleanupState();

            CityHallBehaviour.HideCTA();
        }

        public void OnCTATap()
        {
            OnObjectSelected();
        }

        protected override void OnObjectSelected ()
        {
			Singleton<SelectionManager>.Instance.Deselect ();
            CityHallBehaviour.UpgradeComplete();
        }
    }
    #endregion CityHallUpgradeCompleteStateMachineBehaviour

    #region CityHallUpgradeReadyStateMachineBehaviour
    public class CityHallUpgradeReadyStateMachineBehaviour : SelectableObjectStateMachineBehaviour, ICityHallStateMachineBehaviour, ICTATap
    {
        [SerializeField]
        private string ctaStateName = String.Empty;

        public CityHallCellBehaviour CityHallBehaviour
        {
            get;
            set;
        }

        protected override void SetupState ()
        {
            base.SetupState();

            if(string.IsNullOrEmpty(this.ctaStateName))
            {
                this.ctaStateName = GetType().Name;
            }
            CityHallBehaviour.ShowCTA(ctaStateName, this);
        }

        protected override void CleanupState ()
        {
            base.CleanupState();

            CityHallBehaviour.HideCTA();
        }

        public void OnCTATap()
        {
            OnObjectSelected();
        }

        protected override void OnObjectSelected ()
        {
            // bring up city hall view
            Singleton<SelectionManager>.Instance.Deselect ();
            // Same handling as the idle state: the view opens with this cell's behaviour.
            CityHallViewController.Present (new CityHallViewController(CityHallBehaviour), ViewPresentation.Immediate);
        }
    }
    #endregion CityHallUpgradeReadyStateMachineBehaviour
}
