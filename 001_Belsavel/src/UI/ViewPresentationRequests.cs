/*
 * Request wrappers for view presentation. DelayCallbackRequest pairs a CoroutineHelper with a
 * callback that runs only when a running helper is stopped. PresentViewRequest holds a
 * presentation action and its type, pushes it to or removes it from the ViewPresentationManager
 * singleton, and can cancel an attached ViewLoadRequest.
 */
namespace Belsavel.UI
{
	using System;
	using System.Collections.Generic;

	using Belsavel.Core;

	using UnityEngine;

	public class DelayCallbackRequest
	{
		public CoroutineHelper DelayCallback { get; set; }
		/// <summary>
		/// Defaults to an empty lambda so Cancel can invoke it without a null check.
		/// </summary>
		public Action OnCancelCallback = () => {};

		public void Cancel()
		{
			if (DelayCallback != null && DelayCallback.IsRunning())
			{
				DelayCallback.Stop();
				OnCancelCallback();
			}

			// Cleared whether or not the helper was running.
			DelayCallback = null;
		}

		public bool IsLoading()
		{
			return DelayCallback.IsRunning();
		}
	}

    public class PresentViewRequest
    {
		public PresentViewRequest(IPresentationAction showAction, ViewPresentation type)
        {
            _showAction = showAction;
            _type = type;
        } 

        /// <summary>
        /// Wraps a plain delegate in a PresentViewAction; the type defaults to Immediate.
        /// </summary>
        public PresentViewRequest(Action showAction, ViewPresentation type = ViewPresentation.Immediate)
        {
            _showAction = new PresentViewAction(showAction);
            _type = type;
        }

        public ViewLoadRequest ViewLoadRequest { get; set; }

        public void Push()
        {
            ViewPresentationManager.Instance.Push(_showAction, _type);
        }

        public void Remove()
        {
            ViewPresentationManager.Instance.Remove(_showAction);
        }

        public void Cancel()
        {
            // Does nothing unless a load is still in progress. Once loading ends, the pushed
            // action stays with the manager until Remove is called.
            if (this.IsLoading())
            {
                this.ViewLoadRequest.Cancel();
                this.ViewLoadRequest = null;
                // Safe even if Push was never called, because the manager's Remove returns null
                // when the action is not found.
                this.Remove();
            }
        }

        public bool IsLoading()
        {
            return (this.ViewLoadRequest != null) && this.ViewLoadRequest.IsLoading();
        } 

        private ViewPresentation _type;
		private IPresentationAction _showAction;
    }
}
