/*
 * A plain bag of settable values behind IFlyingObjectConfig, with no logic of its own. Unset
 * members keep the language defaults: null strings and callbacks, zero vectors and counts, and
 * null for the optional sizes and duration.
 */
using System;
using UnityEngine;

namespace Belsavel.Rewards.FlyingObject
{
    /// <summary>
    /// What a flying object shows, from where to where, and what it calls back.
    /// </summary>
    public class FlyingObjectConfig : IFlyingObjectConfig
    {
        public string prefabName { get; set; }
        public string viewManagerName { get; set; }
        public string imageUrl { get; set; }
        public string imagePrefabName { get; set; }
        public string text { get; set; }
        public Vector3 startWorldPosition { get; set; }
        public Vector3 targetWorldPosition { get; set; }
        /// <summary>
        /// These three are nullable, so null means "not set", a state the non-nullable members
        /// cannot express.
        /// </summary>
        public Vector3? startSize { get; set; }
        public Vector3? targetSize { get; set; }
        public float? duration { get; set; }
        public int count { get; set; }
        public float delay { get; set; }
        public Action<GameObject> viewLoadedCallback { get; set; }
        public Action completionCallback { get; set; }
        public Action<int> progressCallback { get; set; }
    }
}
