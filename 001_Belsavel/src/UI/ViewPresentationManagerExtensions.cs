/*
 * Wraps plain callbacks in presentation actions so callers can push to and remove from a
 * ViewPresentationManager without building the action objects themselves.
 */
using System;

namespace Belsavel.UI
{
    public static class ViewPresentationManagerExtensions
    {
        public static void Push (this ViewPresentationManager presentationManager, Action action, ViewPresentation type)
        {
            var presentViewAction = new PresentViewAction (action);
            presentationManager.Push (presentViewAction, type);
        }

        /// <summary>
        /// The type-keyed wrapper makes any other waiting action of the same T count as equal,
        /// which keeps one such action queued.
        /// </summary>
        public static void PushUnique<T> (this ViewPresentationManager viewPresentationManager, Action action, ViewPresentation type)
        {
            var presentViewAction = new UniquePresentViewAction<T> (action);
            viewPresentationManager.Push (presentViewAction, type);
        }

        public static IPresentationAction Remove (this ViewPresentationManager presentationManager, Action action)
        {
            // The wrapper serves only as the key for the manager's Remove, whose result is passed
            // straight back.
            var presentViewAction = new PresentViewAction (action);
            return presentationManager.Remove (presentViewAction);
        }

    }
}
