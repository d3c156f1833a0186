/*
 * Static helpers that ask the main view manager to create an Image prefab at a world point or a
 * screen point. Setup happens inside the creation callback the manager invokes: play the prefab's
 * TweenController if it has one, request the sprite by name, activate the object, and, if asked,
 * move it to the bottom. The follower variant also attaches a FollowTransformUIObject aimed at the
 * target transform, then passes the image to the caller's callback.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Belsavel.Core;
using Belsavel.UI;

namespace Belsavel.UI
{
    public static class FloatingImage
    {
        public static void PopupImageFollower(string prefabName, Transform targetTransform, string imageName, bool moveToBottom = false, Action<Image> callback = null)
        {
            // The spawn point is read from targetTransform once, at call time; from then on,
            // tracking is up to FollowTransformUIObject.
            ViewManagerRegistry.MainViewManager.CreateAtWorldPoint<Image>(prefabName, targetTransform.position, imageObj =>
            {
                HandleSetupImage(imageObj, imageName);
                if (moveToBottom)
                {
                    ViewManagerRegistry.MainViewManager.MoveToBottom(imageObj.gameObject);
                }
                var uiObject = imageObj.gameObject.GetOrAddComponent<FollowTransformUIObject>();
                uiObject.TargetTransform = targetTransform;
                if (callback != null)
                {
                    // Runs last, so the caller receives an image whose setup and follow target are
                    // already in place.
                    callback(imageObj);
                }
            });
        }

        public static void PopupImageAtWorldPoint(string prefabName, Vector3 worldPoint, string imageName, bool moveToBottom = false)
        {
            ViewManagerRegistry.MainViewManager.CreateAtWorldPoint<Image>(prefabName, worldPoint, imageObj =>
            {
                HandleSetupImage(imageObj, imageName);
                
                if (moveToBottom)
                {
                    ViewManagerRegistry.MainViewManager.MoveToBottom(imageObj.gameObject);
                }
            });
        }
     
        public static void PopupImageAtScreenPoint(string prefabName, Vector3 screenPoint, string imageName, bool moveToBottom = false)
        {
            ViewManagerRegistry.MainViewManager.CreateAtScreenPoint<Image>(prefabName, screenPoint, imageObj =>
            {
                HandleSetupImage(imageObj, imageName);
                
                if (moveToBottom)
                {
                    ViewManagerRegistry.MainViewManager.MoveToBottom(imageObj.gameObject);
                }
            });
        }

        private static void HandleSetupImage(Image imageObj, string imageName)
        {
            // The tween is optional; prefabs without a TweenController are just shown.
            var tween = imageObj.GetComponent<TweenController>();
            if (tween != null)
            {
                tween.Play();
            }

            imageObj.AsyncLoadSprite(imageName, null, true, true);
            imageObj.gameObject.SetActive(true);
        }
    }
}
