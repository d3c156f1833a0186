/*
 * Builds pooled regular citizens from a named prefab, with up to 50 pooled objects, for road
 * spawning, and holds helpers for day and interval counters. Reset places each citizen at its
 * spawn position plus a random cell offset and gives its pathfinding agent the same offset. SetUp
 * picks an art prefab name and hands the citizen the text generator.
 * RegularCitizenTimeDependentValues turns a time into bucket keys and reports a stored count only
 * when its stored key matches the current bucket.
 */
using System;
using System.Collections.Generic;
using Belsavel.Core;
using UnityEngine;

namespace Belsavel.Game
{ 
    using Random = System.Random;
    using Belsavel.Core.GameContext;
    using Belsavel.CellBoard;
    using Belsavel.UserStat;
    using System.Linq;

    public class RegularCitizenFactory : RoadSpawnFactory<RegularCitizenBehaviour> 
    {
        private ICitizenTextGenerator _citizenTextGenerator;

        static System.Random rnd = new System.Random();
        public  Vector3 SpawnPositionOffset
        {
            get
            {
                // Every read picks a fresh random entry, so read it once per citizen; an empty
                // offset dictionary makes ElementAt throw.
                var index = rnd.Next(AppCell.PositionOffsetDict.Keys.Count);
                var value = AppCell.PositionOffsetDict.ElementAt(index).Value;
                return value;

            }
        }

        private const int OBJECT_POOL_LIMIT = 50;
        private const string PREFAB_NAME = "RegularCitizenWrapperPrefab";

        public RegularCitizenFactory(PrefabLoader prefabLoader, ICitizenTextGenerator citizenTextGenerator) : base (prefabLoader, PREFAB_NAME, OBJECT_POOL_LIMIT)
        {
            _citizenTextGenerator = citizenTextGenerator;
        }

        #region Spawnable Overrides
        protected override RegularCitizenBehaviour GetSpawnable(GameObject newObj)
        {
            return newObj.GetOrAddComponent<RegularCitizenBehaviour>();
        }

        protected override GameObject GetObject(RegularCitizenBehaviour entity)
        {
            return entity.gameObject;
        }
        #endregion

        protected override void Reset(GameObject newObj, RegularCitizenBehaviour citizen, Vector3 position)
        {
            // Read once so the transform and the path offset use the same value.
            var spawnPositionOffset = SpawnPositionOffset;
            newObj.transform.position = position + spawnPositionOffset;
            var agent = newObj.GetComponent<PathfindingAgent>();
            agent.pathOffset =  spawnPositionOffset;
        }



        protected override void SetUp(RegularCitizenBehaviour citizen)
        {
            CitizenArtType artType = CitizenArtType.RegularCitizen;
            CitizenType citizenType = CitizenType.RegularCitizen;

            var npcRef = SelectNPC(artType, citizenType);
            citizen.SetUp(npcRef, artType, citizenType, _citizenTextGenerator);
        }
        private string SelectNPC(CitizenArtType npcArtType, CitizenType citizenType)
        {
            // Picks a random name from the list stored for this art type.
            return GameContextModel<AppConstantsMessage, AppConstants>.Instance.CitizenArtPrefabNameDict.GetValueOrDefault((int)npcArtType).Random();
        }
    }

    public static class RegularCitizenTimeDependentValues
    {
        private const long ONE_DAY = 24 * 60 * 60;

        /// <summary>
        /// A time of 0 means now. Example: time 172800 gives key 2; if the stored key is 2 the
        /// stored count is returned, otherwise the count belongs to an earlier day and 0 is
        /// returned.
        /// </summary>
        public static long CurrentDailyCount(long time = 0)
        {
            if (time == 0)
            {
                time = TimeUtils.Now;
            }

            var checkKey = CurrentDailyKey(time);

            if (checkKey != GameContextModel<SharedUserStatDictionaryMessage, AppUserStats>.Instance.RegularCitizenDailyKey)
            {
                return 0;
            }

            return GameContextModel<SharedUserStatDictionaryMessage, AppUserStats>.Instance.RegularCitizenDailyCount;
        }

        public static long CurrentTimeIntervalCount(long time = 0)
        {
            if (time == 0)
            {
                time = TimeUtils.Now;
            }

            var checkKey = CurrentTimeIntervalKey(time);

            if (checkKey != GameContextModel<SharedUserStatDictionaryMessage, AppUserStats>.Instance.RegularCitizenTimeIntervalKey)
            {
                return 0;
            }

            return GameContextModel<SharedUserStatDictionaryMessage, AppUserStats>.Instance.RegularCitizenTimeIntervalCount;
        }

        public static long CurrentDailyKey(long time)
        {
            return time / ONE_DAY;
        }

        /// <summary>
        /// Uses integer division into buckets of the configured interval; for example, interval
        /// 3600 and time 7200 give key 2. A zero interval makes the division throw.
        /// </summary>
        public static long CurrentTimeIntervalKey(long time)
        {
            return time / (long)GameContextModel<AppConstantsMessage, AppConstants>.Instance.RegularCitizenSpeechBubbleLongInterval;
        }
    }
}
