/*
 * Runs a coroutine once per second that decides whether a progression hint may be shown. It picks
 * one at random from the eligible hints with the highest priority and presents it in a guide
 * slider. A hint counts as seen only when the slider's show callback fires, and until then an
 * in-queue flag blocks further hints. Per-hint last-seen times and a daily count are kept in a
 * protobuf cache file. The file is restored on Awake, written on every seen hint and on destroy,
 * and cleared on user reset or app config changes.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using SystemObject = System.Object;

using Belsavel.Core;
using Belsavel.Core.API;
using Belsavel.Core.GameContext;
using Belsavel.Core.Initialization;
using Belsavel.Core.Protobuf;
using Belsavel.Game;
using Belsavel.QuestActions;
using Belsavel.UI;

namespace Belsavel.Game
{
    /// <summary>
    /// Manages precisely one progression hint at a time. This is enforced because new progression hints cannot interrupt the current hint.
    /// This forces new progression hints to be queued up by a coroutine, which ensures the correct order and exemption criteria.
    /// </summary>
    public class ProgressionHintManager : Singleton<ProgressionHintManager>, IGameContextModel
    {
        /// <summary>
        /// Hint selection in the coroutine dereferences _progressionHintList, so this has to run
        /// before a hint can become eligible. The list is registered under the ProgressionHints
        /// property, marked optional, and cached as system data.
        /// </summary>
        public void InitGameContextModel (IGameContextController gcController)
        {
            _progressionHintList = new ProgressionHintListModel();
            _progressionHintList.PropertyName = "ProgressionHints";
            _progressionHintList.Optional = true;
            _progressionHintList.InitGameContextModel(gcController);
            _progressionHintList.CacheType = CacheDataType.System;
        }

        private void Awake()
        {
            // Each handler added here is removed in OnDestroy.
            LoginController.OnLoginSuccess += HandleOnLoginSuccess;
            DebugActions.OnUserReset += ClearUserProgressionHintCache;
            AppConfig.OnAppConfigFieldsChanged += ClearUserProgressionHintCache;

            // State is reset before the cache restore below, which may then overwrite the daily
            // count, the per-hint times and the last seen time.
            _lastLoginTime = 0L;
            _lastSeenTime = 0L;
            _dailySeenCount = 0;
            _hasProgressionHintInQueue = false;
            _userProgressionHintLastSeenDictionary = new Dictionary<int, long>();
            _filteredProgressionHints = new List<ProgressionHint>();
            _dataRouter = new ProgressionHintDataRouter();

            _userProgressionHintCache = new ProtobufCache<UserProgressionHintCacheMessage>(CachePath);
            RestoreCachedUserProgressionHint();
        }

        private void Start()
        {
            // Started after Awake's cache restore, so the first checks already see the restored
            // counts and times.
            CoroutineHelper.StartCoroutine(ShowProgressionHint(), null, false);
        }

        protected override void OnDestroy()
        {
            LoginController.OnLoginSuccess -= HandleOnLoginSuccess;
            DebugActions.OnUserReset -= ClearUserProgressionHintCache;
            AppConfig.OnAppConfigFieldsChanged -= ClearUserProgressionHintCache;

            // Seen stats are saved before the hint list model is disposed.
            CacheUserProgressionHint();

            if (_progressionHintList != null)
                _progressionHintList.Dispose();

            base.OnDestroy();
        }

        private void HandleOnLoginSuccess (IAPIRequest request, ResponseMessage response)
        {
            // Login time gates the first hint of a session; while it stays 0, no hint is shown.
            _lastLoginTime = TimeUtils.Now;
        }

        public System.Collections.IEnumerator ShowProgressionHint()
        {
            while(true)
            {
                if (ShouldShowProgressionHint())
                {
                    List<ProgressionHint> filteredProgressionHints = ProgressionHintsWithHighestPriorityAndFilteredByCriteria();

                    if (filteredProgressionHints.Count > 0)
                    {
                        // One hint is taken from the tied highest-priority hints. The list is the
                        // shared _filteredProgressionHints, which is cleared again on the next
                        // selection.
                        ProgressionHint chosenHint = filteredProgressionHints.Random<ProgressionHint>(null);

                        Action callbackOnActionExecution = null;
                        // A null or empty action gives the slider no action callback.
                        if (chosenHint.Action != null && chosenHint.Action.Length > 0)
                        {
                            // The lambdas capture chosenHint, which is declared inside this pass,
                            // so each callback refers to the hint picked here.
                            callbackOnActionExecution =  () => { PerformAction(chosenHint.Action); };
                        }

                        Action callbackOnSliderShow =  () => { OnProgressionHintSliderShow(chosenHint); };
                        GuideSliderViewController.Present(new GuideSliderViewController(chosenHint.Text, callbackOnActionExecution, callbackOnSliderShow), ViewPresentation.Background);

                        // Set after Present so that the loop skips new hints until
                        // OnProgressionHintSliderShow clears it.
                        _hasProgressionHintInQueue = true;
                    }
                }

                // Rechecks once per second of Unity scaled time.
                yield return new WaitForSeconds(1);
            }
        }

        private void PerformAction(string action)
        {
            if (action != null)
            {
                QuestActionManager.Instance.PerformAction(action);
            }
        }

        private void OnProgressionHintSliderShow(ProgressionHint chosenHint)
        {
            _hasProgressionHintInQueue = false;
            UpdateUserProgressionHintSeenStats(chosenHint, TimeUtils.Now);
        }
        
        private void UpdateUserProgressionHintSeenStats(ProgressionHint chosenHint, long seenTime)
        {
            // The daily count, the overall last seen time and this hint's last seen time advance
            // together, and then the cache file is rewritten.
            _dailySeenCount ++;
            _lastSeenTime = seenTime;
            _userProgressionHintLastSeenDictionary[chosenHint.Id] = seenTime;

            CacheUserProgressionHint();
        }

        private bool DailySeenCountMaxReached()
        {
            // The daily count resets lazily: it is zeroed on the first check after the last hint
            // was seen before TimeUtils.LocalPreviousMidnightTime. Example: with a daily max of 3,
            // three hints seen before that midnight no longer block new ones.
            if(_lastSeenTime < TimeUtils.LocalPreviousMidnightTime)
            {
                _dailySeenCount = 0;
            }

            return _dailySeenCount >= AppConstants.Instance.ProgressionHintCountDailyMax;
        }

        private bool ShouldShowProgressionHint()
        {
            if (!AppConstants.Instance.HasData())
            {
                // Models haven't downloaded yet
                return false;
            }
            
            if (_hasProgressionHintInQueue)
            {
                return false;
            }

            if (DailySeenCountMaxReached())
            {
                return false;
            }

            // Example: a login at time T with a session delay of D blocks hints until Now reaches
            // T + D. The AppConstants delays are cast to long and compared in TimeUtils units.
            if (_lastLoginTime == 0 || 
                TimeUtils.Now < _lastLoginTime + (long)AppConstants.Instance.ProgressionHintDelayFromSessionStart)
            {
                return false;
            }


            // The restored _lastSeenTime is the latest per-hint time, so the spacing since the
            // last hint also holds across restarts.
            if (TimeUtils.Now < _lastSeenTime + (long)AppConstants.Instance.ProgressionHintDelayFromLastSeen)
            {
                return false;
            }

            return true;
        }
        
        private List<ProgressionHint> ProgressionHintsWithHighestPriorityAndFilteredByCriteria()
        {
            _filteredProgressionHints.Clear();

            // Starting at 0 means hints with a negative priority are never collected, even when
            // they are the only ones met.
            int highestPriority = 0; 

            for (int i = 0; i < _progressionHintList.AllProgressionHints.Count; ++i)
            {
                ProgressionHint hint = _progressionHintList.AllProgressionHints[i];
                // The shared router has to point at this hint before its criteria are checked,
                // because its LastSeenTime answers for this id.
                _dataRouter.HintId = hint.Id;

                if (hint.HintCriteria.IsCriterionMet(_dataRouter))
                {
                    // Example: met priorities 1, 3, 3, 2 leave the two priority-3 hints. A higher
                    // priority clears the list, and an equal one is appended.
                    if (hint.Priority < highestPriority)
                    {
                        continue;
                    }
                    else if (hint.Priority > highestPriority)
                    {
                        highestPriority = hint.Priority;
                        _filteredProgressionHints.Clear();                        
                    }
                    
                    _filteredProgressionHints.Add(hint);
                }
            }

            return _filteredProgressionHints;
        }

        public void CacheUserProgressionHint()
        {
            UserProgressionHintCacheMessage message = new UserProgressionHintCacheMessage(_userProgressionHintLastSeenDictionary, _dailySeenCount);
            _userProgressionHintCache.WriteToCache(message);
        }
        
        public void RestoreCachedUserProgressionHint()
        {
            UserProgressionHintCacheMessage cachedMessage = _userProgressionHintCache.ReadFromCache();
            if(cachedMessage != null)
            {
                _dailySeenCount = cachedMessage.dailySeenCount;
                _userProgressionHintLastSeenDictionary = cachedMessage.GetUserResponseTextLastSeenDictionary();
            }

            // The overall last seen time is rebuilt as the largest per-hint time, or 0 if there
            // are none.
            long maxLastSeenTime = 0;
            foreach(KeyValuePair<int, long> idToSeenTimePairing in _userProgressionHintLastSeenDictionary)
            {
                if(idToSeenTimePairing.Value > maxLastSeenTime)
                {
                    maxLastSeenTime = idToSeenTimePairing.Value;
                }
            }
            _lastSeenTime = maxLastSeenTime;
        }
        
        public void ClearUserProgressionHintCache()
        {
            if (_userProgressionHintCache.CacheExists())
                _userProgressionHintCache.DeleteCache();

            // _lastSeenTime is left as it is here, so the spacing delay from the last hint still
            // applies after a clear.
            _dailySeenCount = 0;
            _userProgressionHintLastSeenDictionary = new Dictionary<int, long>();
        }

        public long LastSeenTimeForId(int hintId)
        {
            // Returns 0 for unseen hints or while the dictionary is null.
            if (_userProgressionHintLastSeenDictionary == null || !_userProgressionHintLastSeenDictionary.ContainsKey(hintId))
            {
                return 0L;
            }

            return _userProgressionHintLastSeenDictionary[hintId];
        }

        [SerializeField]
        private ProgressionHintListModel _progressionHintList;
        private ProtobufCache<UserProgressionHintCacheMessage> _userProgressionHintCache;
        private int _dailySeenCount;
        private Dictionary<int, long> _userProgressionHintLastSeenDictionary;

        private long _lastLoginTime;
        private long _lastSeenTime;
        private bool _hasProgressionHintInQueue;
        private List<ProgressionHint> _filteredProgressionHints;
        private ProgressionHintDataRouter _dataRouter;

        private string CachePath
        { 
            get
            {
                return DeviceUtils.Instance.PersistentDataPath + "/userProgressionHint.pb";
            }
        }
    }
}
