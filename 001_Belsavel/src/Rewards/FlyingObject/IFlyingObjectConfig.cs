/*
 * Mutable settings for an object that flies from a start to a target world position: prefab and
 * view manager names, an image by URL or prefab, text, count and delay. Start size, target size
 * and duration are nullable, so "not given" stays distinct from a real value. Three callbacks
 * receive the loaded view, the completion, and an int progress value.
 */
using System;
using Belsavel.Rewards;
using UnityEngine;

namespace Belsavel.Rewards.FlyingObject
{
    public interface IFlyingObjectConfig
    {
        string prefabName { get; set; }
        string viewManagerName { get; set; }
        string imageUrl { get; set; }
        string imagePrefabName { get; set; }
        string text { get; set; }
        Vector3 startWorldPosition { get; set; }
        Vector3 targetWorldPosition { get; set; }
        Vector3? startSize { get; set; }
        Vector3? targetSize { get; set; }
        float? duration { get; set; }
        int count { get; set; }
        float delay { get; set; }
        Action<GameObject> viewLoadedCallback { get; set; }
		Action completionCallback { get; set; }
		Action<int> progressCallback { get; set; }
    }
}
