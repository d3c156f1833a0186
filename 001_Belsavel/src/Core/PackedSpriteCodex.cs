/*
 * Resolves sprite names to sprites stored in packed reference prefabs. A singleton reads a
 * PackedSpriteData asset from Resources that maps sprite names to prefab names. On first use it
 * instantiates each prefab and keeps the instance's PackedSpriteReference in a reference set whose
 * timestamp is refreshed whenever it is read. RemoveExpiredReferenceSets destroys instances left
 * unused past a threshold, and the next lookup loads that prefab again.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using Belsavel.Core.PackedSprite;
using Belsavel.Core;

namespace Belsavel.Core
{
    public class PackedSpriteCodex
    {
        class ReferenceSet
        {
            /// <summary>
            /// Refreshed by every read of Reference, so any access postpones expiry; units are
            /// those of TimeUtils.Now.
            /// </summary>
            private long _startTime;

            private PackedSpriteReference _reference;
            public PackedSpriteReference Reference
            {
                get { _startTime = TimeUtils.Now; return _reference; }
            }

            public ReferenceSet(PackedSpriteReference inputRef)
            {
                _reference = inputRef;
                _startTime = TimeUtils.Now;
            }

            /// <summary>
            /// Example: a set started at 1000 with threshold 500 is expired once Now exceeds 1500.
            /// </summary>
            public bool IsExpired(float threshold)
            {
                return (TimeUtils.Now - _startTime) > threshold;
            }
        }

        private const string kCodexResourcesRelativePrefabPath = "Prefabs/CodexPrefabs/PackedSpriteCodex";

        private static PackedSpriteCodex _instance = null;

        private Dictionary<string, string> _spriteMap = new Dictionary<string, string>();
        private Dictionary<string, ReferenceSet> _referenceMap = new Dictionary<string, ReferenceSet>();

        private List<string> _keysToRemove = new List<string>();

        private PackedSpriteCodex()
        {
            var resource = Resources.Load<PackedSpriteData>(kCodexResourcesRelativePrefabPath);

            if (resource == null)
            {
                return;
            }

            // On a length mismatch the map stays empty, and every lookup returns null.
            if (resource.keys.Length != resource.values.Length)
            {
                return;
            }

            for (int i = 0; i < resource.keys.Length; i++)
            {
                // Add throws ArgumentException on a duplicate key, which aborts construction of
                // the singleton.
                _spriteMap.Add(resource.keys[i], resource.values[i]);
            }

            if (_spriteMap.Count == 0)
            {
                return;
            }
        }

        public static PackedSpriteCodex Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new PackedSpriteCodex();
                }
                return _instance;
            }
        }

        public Transform SpriteParentTransform { get; set; }

        public bool RemoveExpiredReferenceSets(float thresholdTime)
        {
            bool didRemoveExpiredRefs = false;

            // Keys are gathered into _keysToRemove and removed after the walk, because removing
            // from a Dictionary while enumerating it invalidates the enumerator.
            var referenceMapIter = _referenceMap.GetEnumerator();
            while (referenceMapIter.MoveNext())
            {
                var kvp = referenceMapIter.Current;
                if (kvp.Value.IsExpired(thresholdTime))
                {
                    _keysToRemove.Add(referenceMapIter.Current.Key);
                    // Reading Reference also refreshes the timestamp, which has no effect here
                    // because the entry is removed below.
                    var reference = referenceMapIter.Current.Value.Reference;
                    var obj = reference != null ? reference.gameObject : null;
                    if (obj != null)
                    {
                        MonoBehaviour.Destroy(obj);
                    }
                    didRemoveExpiredRefs = true;
                }
            }

            var keysToRemoveIter = _keysToRemove.GetEnumerator();
            while (keysToRemoveIter.MoveNext())
            {
                _referenceMap.Remove(keysToRemoveIter.Current);
            }

            _keysToRemove.Clear();

            return didRemoveExpiredRefs;
        }

        public Sprite GetPackedSpriteReferenceIfAvailable(string spriteName)
        {
            // Only the bare file name is looked up: "UI/Icons/coin.png" becomes "coin".
            string normalizedPath = Path.GetFileNameWithoutExtension(spriteName);
            string prefabName = null;

            _spriteMap.TryGetValue(normalizedPath, out prefabName);

            if (prefabName == null)
            {
                return null;
            }

            ReferenceSet refSet = null;
            _referenceMap.TryGetValue(prefabName, out refSet);
            // Unity's overloaded == treats a destroyed component as null, so an instance destroyed
            // elsewhere is dropped and its prefab is loaded again.
            if (refSet == null || refSet.Reference == null)
            {
                _referenceMap.Remove(prefabName);
                refSet = LoadReferencePrefab(prefabName);
            }

            if (refSet == null)
            {
                return null;
            }

            return refSet.Reference.GetPackedSpriteReference(normalizedPath);
        }

        /// <summary>
        /// Loads the prefab with ".prefab" appended, instantiates it, parents it under
        /// SpriteParentTransform when one is set, and registers the new set. Returns null when the
        /// load reports an error or yields no GameObject.
        /// </summary>
        private ReferenceSet LoadReferencePrefab(string prefabName)
        {
            var request = AssetManager.Instance.LoadAsset(prefabName + ".prefab", null, false);
            if (!string.IsNullOrEmpty(request.Error))
            {
                return null;
            }
            GameObject prefab = request.Asset<GameObject>();
            if (prefab == null)
            {
                return null;
            }

            var go = MonoBehaviour.Instantiate(prefab) as GameObject;
            if (SpriteParentTransform != null)
            {
                go.transform.SetParent(SpriteParentTransform);
            }
            var pearRef = go.GetComponent<PackedSpriteReference>();
            var refSet = new ReferenceSet(pearRef);
            _referenceMap.Add(prefabName, refSet);
            return refSet;
        }
    }
}
