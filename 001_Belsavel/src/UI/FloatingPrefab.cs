/*
 * Spawns a named prefab through the main view manager, placed at a world point, at a screen point,
 * or at a transform's position with a follower that keeps tracking it. Each variant runs the same
 * setup in its creation callback: play the prefab's TweenController if it has one, activate the
 * object, and then, if asked, move it to the bottom.
 */
using Belsavel.Core;
using UnityEngine;

namespace Belsavel.UI
{
    /// <summary>
    /// Allows Showing a custom UI overlay. Facilitates customization of UI overlay with a prefab.
    /// </summary>
    public static class FloatingPrefab
    {
        public static void PopupPrefabFollower (string prefabName, Transform targetTransform, bool moveToBottom = false)
        {
            // The transform's position is read once here as the spawn point. The follower added in
            // the callback does the tracking after that.
            ViewManagerRegistry.MainViewManager.CreateAtWorldPoint(prefabName, targetTransform.position, obj =>
            {
                HandleSetup (obj);

                if (moveToBottom)
                {
                    ViewManagerRegistry.MainViewManager.MoveToBottom(obj);
                }
                
                // GetOrAdd reuses a follower the prefab already carries, so it never gets a second
                // one.
                FollowTransformUIObject follower = obj.gameObject.GetOrAddComponent<FollowTransformUIObject>();
                follower.TargetTransform = targetTransform;
            });
        }

        public static void PopupPrefabAtWorldPoint(string prefabName, Vector3 worldPoint, bool moveToBottom = false)
        {   
            ViewManagerRegistry.MainViewManager.CreateAtWorldPoint(prefabName, worldPoint, obj =>
            {
                HandleSetup (obj);

                if (moveToBottom)
                {
                    ViewManagerRegistry.MainViewManager.MoveToBottom(obj);
                }
            });
        }

        public static void PopupPrefabAtScreenPoint(string prefabName, Vector3 screenPoint, bool moveToBottom = false)
        {
            ViewManagerRegistry.MainViewManager.CreateAtScreenPoint(prefabName, screenPoint, obj =>
            {
                HandleSetup (obj);

                if (moveToBottom)
                {
                    ViewManagerRegistry.MainViewManager.MoveToBottom(obj);
                }
            });
        }

        private static void HandleSetup(GameObject gameObject)
        {
            // A prefab without a TweenController is still activated, just with no tween started.
            TweenController tweenController = gameObject.GetComponent<TweenController>();
            if (tweenController != null)
            {
                tweenController.Play();
            }

            gameObject.SetActive(true);
        }
    }
}
