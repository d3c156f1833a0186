/*
 * Turns a progression hint message into criteria built on demand, and provides a data router that
 * answers those criteria from live game state. ProgressionHint exposes the message fields. On the
 * first read of HintCriteria it joins one criterion per configured field with And. A field left at
 * zero, null, empty or false adds no criterion. ProgressionHintDataRouter is shared across hints,
 * so its HintId has to be set to the hint being evaluated before the last-seen time is asked for.
 */
using System;
using System.Collections.Generic;
using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.Core.Protobuf;
using Belsavel.Game;
using Belsavel.Quests;

namespace Belsavel.Game
{
    public class ProgressionHint
    {
        public ProgressionHint(ProgressionHintMessage message)
        {
            _message = message;
        }

        public Criteria<IProgressionHintDatasource> HintCriteria
        {
            get {
                // Built once per instance and returned as the same object on every later read.
                if (_cachedHintCriteria == null)
                {
                    _cachedHintCriteria = new Criteria<IProgressionHintDatasource>();

                    if (MinSeenTimeInterval > 0)
                    {
                        _cachedHintCriteria.And(new LastSeenTimeCriterion<IProgressionHintDatasource>(MinSeenTimeInterval));
                    }

                    // Either bound being positive adds the city hall criterion with both values as
                    // they are, so a zero bound is passed through as well.
                    if (MaxCityHallLevel > 0 || MinCityHallLevel > 0)
                    {
                        _cachedHintCriteria.And(new CityHallLevelCriterion<IProgressionHintDatasource>(MinCityHallLevel, MaxCityHallLevel));
                    }

                    // Only a positive item id adds the missing-item criterion; zero or negative
                    // means no item condition.
                    if (UnownedItemId > 0)
                    {
                        _cachedHintCriteria.And(new OnBoardMissingItemCriterion<IProgressionHintDatasource>(UnownedItemId));
                    }

                    if (ActiveQuestIds != null && ActiveQuestIds.Length > 0)
                    {
                        _cachedHintCriteria.And(new ActiveQuestIdsCriterion<IProgressionHintDatasource>(ActiveQuestIds));
                    }

                    // The difference is a float, so it counts as set only when its magnitude
                    // exceeds 1e-5. A value of 0.00001 or less, whether positive or negative, adds
                    // nothing.
                    if (Math.Abs(PopulationMasteryStarDifference) > kRatioEpsilon)
                    {
                        _cachedHintCriteria.And(new PopulationMasteryStarRatioCriterion<IProgressionHintDatasource>(PopulationMasteryStarDifference));
                    }

                    if (ReadyToUpgradeCityHall)
                    {
                        _cachedHintCriteria.And(new ReadyToUpgradeCityHallCriterion<IProgressionHintDatasource>());
                    }
                }
                return _cachedHintCriteria;
            }
        }

        public int Id
        {
            get { return _message.id; }
        }

        public string Text
        {
            // Text is looked up in the strings model on each read rather than stored.
            get { return GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey(_message.stringKey); }
        }

        public int MinSeenTimeInterval
        {
            get { return _message.minSeenTimeInterval; }
        }

        public int MinCityHallLevel
        {
            get { return _message.minCityHallLevel; }
        }

        public int MaxCityHallLevel
        {
            get { return _message.maxCityHallLevel; }
        }

        public bool ReadyToUpgradeCityHall
        {
            get { return _message.readyToUpgradeCityHall; }
        }

        public int UnownedItemId
        {
            get { return _message.unownedItemId; }
        }

        public int[] ActiveQuestIds
        {
            get { return _message.activeQuestIds; }
        }
        
        public float PopulationMasteryStarDifference
        {
            get { return _message.populationMasteryStarDifference; }
        }

        public int Priority
        {
            get { return _message.priority; }
        }

        public string Action
        {
            get { return _message.action; }
        }

        private ProgressionHintMessage _message;
        private Criteria<IProgressionHintDatasource> _cachedHintCriteria;

        private const float kRatioEpsilon = 1e-5f;
    }

    /// <summary>
    /// Each datasource member reads current game state at call time. Only the hint id is held here.
    /// </summary>
    public class ProgressionHintDataRouter : ICityHallLevelDatasource, ILastSeenTimeDatasource, IPopulationMasteryStarDatasource, IQuestActiveDatasource, IProgressionHintDatasource, ICellBoardUtils
    {
        public ProgressionHintDataRouter() {}

        public int HintId
        {
            // Write-only. LastSeenTime depends on it, so it has to be set to the hint under
            // evaluation first.
            set
            {
                _hintId = value;
            }
        }

        public float PopulationProgress()
        {
          return AppItemSummariesExtensions.GetPopulationProgressToNextLevel();
        }

        public float MasteryStarProgress()
        {
            return AppItemSummariesExtensions.GetMasteryProgressToNextLevel(false);
        }

        public bool IsActiveQuest(int questId)
        {
            return QuestManager.Instance.IsActiveQuest(questId);
        }

        public int CityHallLevel
        {
            get { return GameContextModel<AppUserInfoMessage, AppUserInfo>.Instance.CityHallLevel; }
        }

        public Dictionary<int, int> GetOnAndOffBoardItemCounts()
        {
            return CellBoardUtilsFactory.Instance.GetCellBoardUtils().GetOnAndOffBoardItemCounts();
        }

        public Dictionary<int, int> GetOnBoardItemCounts()
        {
            return CellBoardUtilsFactory.Instance.GetCellBoardUtils().GetOnBoardItemCounts();
        }

        public Dictionary<int, int> GetOffBoardItemCounts()
        {
            return CellBoardUtilsFactory.Instance.GetCellBoardUtils().GetOffBoardItemCounts();
        }

        public long LastSeenTime
        {
            // Returns 0 for a hint that has never been seen, through LastSeenTimeForId.
            get { return ProgressionHintManager.Instance.LastSeenTimeForId(_hintId); }
        }

        /// <summary>
        /// Stays 0 until HintId is assigned.
        /// </summary>
        private int _hintId;
    }
}
