/*
 * Swaps the root view of a ViewManager. The new root is placed above the current first IRootView,
 * which is then hidden; if no root exists, the new root is moved to the bottom. In both cases it
 * is then shown.
 */
using UnityEngine;

namespace Belsavel.UI
{
    public static class IRootViewExtensions
    {
        public static void ReplaceRoot(this IRootView rootView)
        {
            var viewManager = rootView.ParentViewManager;

            var viewControllers = viewManager.GetViewComponents<IRootView>();
            var hasRoot = viewControllers.Length > 0;

            if (hasRoot)
            {
                // Only the first IRootView the manager returns is treated as the current root.
                var oldRoot = viewControllers[0];

                if (oldRoot == rootView)
                {
                    // Already the root: returns without calling DoShowView again.
                    return;
                }
                else
                {
                    // The new root is positioned above the old one before the old one is hidden.
                    viewManager.MoveAboveView(rootView.GameObject, oldRoot.GameObject);
                    Hide(oldRoot);
                }
            }
            else
            {
                viewManager.MoveToBottom(rootView.GameObject);
            }

            rootView.ShowHideHelper.DoShowView();
        }

        public static void Hide(this IRootView rootView)
        {
            rootView.ShowHideHelper.DoHideView();
        }
    }
}
