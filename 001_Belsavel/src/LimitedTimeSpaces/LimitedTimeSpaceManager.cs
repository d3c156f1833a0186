/*
 * Tracks which limited-time space from the game-context list is active now, keeps that space's
 * background object in the scene, and raises an event when the space ends. InitGameContextModel
 * creates the list, and HandleGameContextUpdated refreshes it. Each refresh, and Start when a list
 * is already assigned, runs Initialize. Initialize clears the cached space, looks up the current
 * one, spawns its background and starts a polling coroutine. GetCurrentLimitedTimeSpace caches the
 * first space whose window contains the current time, and later calls return that cache until
 * Initialize clears it.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using Belsavel.Core;
using Belsavel.Core.GameContext;

namespace Belsavel.LimitedTimeSpaces
{
    public class LimitedTimeSpaceManager : Singleton<LimitedTimeSpaceManager>, IGameContextModel
    {
        const string kLimitedTimeSpaceGCModelKey = "LimitedTimeSpaces";

        [SerializeField]
        private LimitedTimeSpaceList _limitedTimeSpaceList;

        private LimitedTimeSpace _cachedCurrentLimitedTimeSpace;
        private GameObject _cachedBackgroundGameObject;

        /// <summary>
        /// Static, so listeners can subscribe without holding the manager instance; the argument is
        /// the Id of the space whose end time has passed.
        /// </summary>
        public static S8Event<int> OnCurrentLimitedTimeSpaceExpired = new S8Event<int>();

        [SerializeField]
        private PrefabLoader _prefabLoader;

        private void Awake()
        {
            // Subscribing in Awake and removing in OnDestroy means updates that arrive before
            // Start still reach Initialize.
            GameContextController.OnGameContextUpdated += HandleGameContextUpdated;
        }

        private void Start()
        {
            if(_limitedTimeSpaceList != null)
            {
                Initialize();
            }
        }

        protected override void OnDestroy()
        {
            GameContextController.OnGameContextUpdated -= HandleGameContextUpdated;

            if(_limitedTimeSpaceList != null)
            {
                _limitedTimeSpaceList.Dispose();
                _limitedTimeSpaceList = null;
            }

            if (_cachedBackgroundGameObject != null)
            {
                Destroy(_cachedBackgroundGameObject);
            }
            
            base.OnDestroy();
        }

        private void Initialize()
        {
            // Stopping earlier coroutines keeps repeated refreshes from leaving several pollers
            // running, and clearing the cache forces a fresh scan of the updated list.
            StopAllCoroutines();
            _cachedCurrentLimitedTimeSpace = null;
            LimitedTimeSpace currentLimitedTimeSpace = GetCurrentLimitedTimeSpace();
            if(currentLimitedTimeSpace != null)
            {
                CreateBackgroundGameObject(currentLimitedTimeSpace);
                StartCoroutine(ExpireCoroutine());
            }
        }

        public PrefabLoader PrefabLoader
        {
            // When no loader was serialized, one is found on or added to this GameObject on first
            // access and kept afterwards.
            get { return _prefabLoader ?? (_prefabLoader = gameObject.GetOrAddComponent<PrefabLoader>()); }
        }

        public void CreateBackgroundGameObject(LimitedTimeSpace space)
        {
            if (space.BackgroundPrefabName == null)
            {
                return;
            }

            // The old background is destroyed right away, but the field only points at the new
            // object once the loader's callback runs.
            if (_cachedBackgroundGameObject != null)
            {
                Destroy(_cachedBackgroundGameObject);
            }

            PrefabLoader.InstantiateObject(
                space.BackgroundPrefabName,
                (GameObject newObj) =>
                {
                    _cachedBackgroundGameObject = newObj;
                    newObj.transform.position = space.BackgroundPosition;
                }
            );
        }

        public LimitedTimeSpace GetCurrentLimitedTimeSpace()
        {
            // Before InitGameContextModel or after OnDestroy there is no list, so there is no
            // current space.
            if(_limitedTimeSpaceList == null)
            {
                return null;
            }

            if(_cachedCurrentLimitedTimeSpace != null)
            {
                return _cachedCurrentLimitedTimeSpace;
            }

            IEnumerator listEnumerator = _limitedTimeSpaceList.GetEnumerator();
            long now = TimeUtils.Now;
            while (listEnumerator.MoveNext())
            {
                LimitedTimeSpace space = listEnumerator.Current as LimitedTimeSpace;
                // Both ends are inclusive, for example start 100, end 200 and now 200 still
                // matches; when windows overlap, the first match in enumeration order wins.
                if (space.StartTime <= now && space.EndTime >= now)
                {
                    _cachedCurrentLimitedTimeSpace = space;
                    return _cachedCurrentLimitedTimeSpace;
                }
            }

            return null;
        }

        public LimitedTimeSpace GetSpaceWithId(int spaceId)
        {
            return _limitedTimeSpaceList.GetSpaceById(spaceId);
        }

        private IEnumerator ExpireCoroutine()
        {
            while (true)
            {
                LimitedTimeSpace currentSpace = GetCurrentLimitedTimeSpace();
                if (currentSpace == null)
                {
                    yield break;
                }

                // Because the cached space keeps being returned after its window closes, this
                // check sees the same space until its EndTime falls behind the current time, then
                // fires the event once and stops.
                if (currentSpace.EndTime < TimeUtils.Now)
                {
                    OnCurrentLimitedTimeSpaceExpired.Invoke(currentSpace.Id);
                    yield break;
                }
                else
                {
                    // The wait is the time left clamped to 0..10 and passed to WaitForSeconds as
                    // seconds, for example 3 remaining gives 3 and 25 remaining gives 10.
                    float waitAmount = Mathf.Min(10f, Mathf.Max(Convert.ToSingle(currentSpace.EndTime - TimeUtils.Now), 0));
                    yield return new WaitForSeconds(waitAmount);
                }
            }
            
        }

        public void InitGameContextModel(IGameContextController gcController)
        {
            // A new list is built on each call and registered as optional under the same key that
            // HandleGameContextUpdated checks for.
            _limitedTimeSpaceList = new LimitedTimeSpaceList();
            _limitedTimeSpaceList.PropertyName = kLimitedTimeSpaceGCModelKey;
            _limitedTimeSpaceList.Optional = true;
            _limitedTimeSpaceList.InitGameContextModel(gcController);

            _limitedTimeSpaceList.CacheType = CacheDataType.System;
        }

        public void HandleGameContextUpdated(Dictionary<string, object> gameContextData)
        {
            // Only updates that carry the limited-time spaces key restart the lookup and the
            // expiry coroutine.
            if (gameContextData.ContainsKey(kLimitedTimeSpaceGCModelKey))
            {
                Initialize();
            }
        }
    }
}
