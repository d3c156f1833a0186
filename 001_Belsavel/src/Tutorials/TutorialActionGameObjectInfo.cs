/*
 * Holds the object and layer names from the message and resolves the object names to scene
 * objects, transforms and components. Each getter builds its array on first use and returns the
 * same array after that, so later changes in the scene are not seen.
 */
using System.Linq;
using Belsavel.Core;
using Belsavel.Core.Utils;
using UnityEngine;

namespace Belsavel.Tutorials
{
    public class TutorialActionGameObjectInfo : ITutorialActionInfo
    {
        public string[] layerNames = new string[0];
        public string[] objectNames = new string[0];

        private GameObject[] _cachedObjects;
        private Transform[] _cachedTransforms;
        private Component[] _cachedComponents;

        public TutorialActionGameObjectInfo()
        {
        }

        public TutorialActionGameObjectInfo(TutorialActionMessage message)
        {
            LoadFromMessage(message);
        }

        public void LoadFromMessage(TutorialActionMessage message)
        {
            objectNames = message.gameObjectInfo.names;
            layerNames = message.gameObjectInfo.layers;
        }

        public GameObject[] GetObjectList()
        {
            if (_cachedObjects != null)
            {
                return _cachedObjects;
            }

            // Each name goes through GameObjectUtil.FindWithWildcard, and names with no match are
            // dropped. The result can therefore be shorter than objectNames, and its indices do
            // not line up with the names.
            _cachedObjects = objectNames
                .Select(name => new {gameObject = GameObjectUtil.FindWithWildcard(name), name})
                .Where(a => a.gameObject != null)
                .Select(a => a.gameObject)
                .ToArray();

            return _cachedObjects;
        }

        public Transform[] GetTransformList()
        {
            if (_cachedTransforms != null)
            {
                return _cachedTransforms;
            }

            var gameObjects = GetObjectList();

            // Built from the cached object list; the null filter also drops objects destroyed
            // since that list was made.
            _cachedTransforms = gameObjects
                .Where(gameObject => gameObject != null)
                .Select(gameObject => gameObject.transform)
                .ToArray();

            return _cachedTransforms;
        }

        public Component[] GetComponentList<T>() where T:Component
        {
            if (_cachedComponents != null)
            {
                return _cachedComponents;
            }

            var gameObjects = GetObjectList();

            // Only objects carrying a T are included, so the array is as long as the number of
            // such objects, not the number of names.
            _cachedComponents = gameObjects
                .Where(gameObject => gameObject != null && gameObject.HasComponent<T>())
                .Select(gameObject => gameObject.GetComponent<T>())
                .ToArray();

            return _cachedComponents;
        }
    }
}
