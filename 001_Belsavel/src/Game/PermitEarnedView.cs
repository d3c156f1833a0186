/*
 * Shows the permit-earned dialog. Configure sets the controller and header text, and when the view
 * begins showing, it asks the controller to refresh its permit cells. The market button forwards
 * to the controller. Configure must therefore run before the view is shown.
 */
using UnityEngine;
using UnityEngine.UI;
using Belsavel.Core;
using Belsavel.UI;
using System;

namespace Belsavel.Game
{
    public class PermitEarnedViewConfig
    {
		public PermitEarnedViewController controller;
        public string headerText;
    }

    public class PermitEarnedView : MonoBehaviour, IConfigurable<PermitEarnedViewConfig>, IViewEventSubscriber, IViewShowBeginSubscriber
    {
		[SerializeField]
		private GameObject _permitContainer;
		public GameObject PermitContainer { get { return _permitContainer; } }
		[SerializeField]
		private FontController _headerLabel;
        private PermitEarnedViewController _controller;

		/// <summary>
		/// Timing for the flying permit, set in the Inspector and exposed read-only.
		/// </summary>
		[SerializeField]
		private float _flyingObjectDuration = 1.0f;
		public float FlyingObjectDuration { get { return _flyingObjectDuration; } }
		[SerializeField]
		private float _flyingObjectDelay = 0.25f;
		public float FlyingObjectDelay { get { return _flyingObjectDelay; } }

        void Awake()
        {
			// Registers for show and hide events, adding the helper if the object lacks one.
			// OnDestroy unregisters.
			this.GetOrAddComponent<ViewShowHideHelper>().Subscribe(this);
        }

        private void OnDestroy()
        {
			GetComponent<ViewShowHideHelper>().Unsubscribe(this);
        }

        public void Configure(PermitEarnedViewConfig config)
        {
            _controller = config.controller;
            _headerLabel.text = config.headerText;
        }

		public void OnViewShowBegin(GameObject view)
		{
			_controller.RefreshPermitViewControllers();
		}

        public void OnMarketButtonPressed()
        {
            _controller.GoToMarket();
        }
}
}
