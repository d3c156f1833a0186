/*
 * Picks a line of citizen text: among all responses whose citizen and player-state criteria pass,
 * only those with the highest priority survive, and one is chosen at random. Each pick stamps the
 * response id with the current time. These last-seen times load from a protobuf file in Awake and
 * are written back in OnDestroy, so time-based criteria carry across sessions. The response list
 * itself is a game-context model created in InitGameContextModel.
 */
using System.Collections.Generic;
using Belsavel.CellBoard;
using Belsavel.Core.GameContext;
using System;

namespace Belsavel.Game
{
    using CacheDataType = Belsavel.Core.GameContext.CacheDataType;
    using Debug = UnityEngine.Debug;
    
    using System.Linq;

    using Belsavel.Core;
    using Belsavel.Core.Protobuf;
    using UnityEngine;

    public class CitizenTextGenerator : Singleton<CitizenTextGenerator>, ICitizenTextGenerator, IGameContextModel
    {
        [SerializeField] private CitizenResponseListModel _citizenResponseList;
        private ProtobufCache<UserResponseTextLastSeen> _citizenTextGeneratorCache;

        private List<CitizenResponse> _filteredCitizenResponses;
        private CitizenResponseDataRouter _dataRouter;

        private Dictionary<int, long> _idToLastSeenTime;

        private string CachePath
        {
            get
            {
                return Belsavel.Core.DeviceUtils.Instance.PersistentDataPath + "/CitizenTextGenerator.pb";
            }
        }

        /// <summary>
        /// Unknown ids, and any lookup before the cache has loaded, report 0.
        /// </summary>
        public long LastSeenTimeForId(int citizenTextId)
        {
            if (_idToLastSeenTime == null || !_idToLastSeenTime.ContainsKey(citizenTextId))
            {
                return 0;
            }

            return _idToLastSeenTime[citizenTextId];
        }


        /// <summary>
        /// Returns null after logging an error when no response passes the filters.
        /// </summary>
        public string GenerateText(ICitizenTextGeneratorDatasource datasource)
        {
            var responses = FilterByData(datasource);

            if ( responses.Count <= 0)
            {
                Debug.LogError("Could not generate citizen text. No text left after filter.");
                return null;
            }

            var citizenResponse = responses.Random();

            _idToLastSeenTime[citizenResponse.Id] = TimeUtils.Now;

            return citizenResponse.Text;
        }

        /// <summary>
        /// Returns a shared buffer that the next call clears, so use the result before filtering
        /// again. Example: passing responses with priorities 1, 3, 3, 2 leave the two priority-3
        /// ones. A priority below 0 never survives, since the running maximum starts at 0.
        /// </summary>
        private List<CitizenResponse> FilterByData(ICitizenTextGeneratorDatasource citizenDatasource)
        { 
            _filteredCitizenResponses.Clear();
            int greatestPriority = 0;

            for (int i=0; i<_citizenResponseList.AllCitizenResponses.Count; i++)
            {
                var citizenResponse = _citizenResponseList.AllCitizenResponses[i];

                // Set first so a last-seen criterion reads this response's time; the citizen
                // criteria run first, and if they fail the response criteria are not evaluated.
                _dataRouter.CitizenResponseId = citizenResponse.Id;

                if (citizenResponse.CitizenCriteria.IsCriterionMet(citizenDatasource) && 
                    citizenResponse.CitizenResponseCriteria.IsCriterionMet(_dataRouter))
                {
                    if (citizenResponse.Priority < greatestPriority)
                    {
                        continue;
                    }

                    if (citizenResponse.Priority > greatestPriority)
                    {
                        greatestPriority = citizenResponse.Priority;
                        _filteredCitizenResponses.Clear();
                    }

                    _filteredCitizenResponses.Add(citizenResponse);
                }
            }

            return _filteredCitizenResponses;
        }

        private void Awake()
        {
            _filteredCitizenResponses = new List<CitizenResponse>();
            _dataRouter = new CitizenResponseDataRouter();
            _citizenTextGeneratorCache = new ProtobufCache<UserResponseTextLastSeen>(CachePath);
            LoadFromCache();
        }

        protected override void OnDestroy()
        {
            if (_citizenResponseList != null)
            {
                _citizenResponseList.Dispose();
            }
            // A null map means Awake never ran, and SaveToCache then writes nothing.
            SaveToCache();
        }

        public void InitGameContextModel(IGameContextController gcController)
        {
            _citizenResponseList = new CitizenResponseListModel();
            _citizenResponseList.PropertyName = "CitizenResponses";
            _citizenResponseList.Optional = true;
            _citizenResponseList.CacheType = CacheDataType.System;
            _citizenResponseList.InitGameContextModel(gcController);
        }

        private void LoadFromCache()
        {
            var timeMap = _citizenTextGeneratorCache.ReadFromCache();

            if (timeMap == null)
            {
                _idToLastSeenTime = new Dictionary<int, long>();
            }
            else
            {
                // Copies the cached entries into a fresh dictionary that GenerateText then
                // updates.
                _idToLastSeenTime = new Dictionary<int, long>(timeMap.data);
            }

        }

        private void SaveToCache()
        {
            if (_idToLastSeenTime == null)
            {
                return;
            }

            _citizenTextGeneratorCache.WriteToCache(new UserResponseTextLastSeen(_idToLastSeenTime));
        }
    }
}
