/*
 * Presents player state to response criteria as one object implementing several datasource
 * interfaces. Each member forwards to a global singleton or static helper on every call, so
 * nothing is cached here. The only state is the response id, which selects whose last-seen time
 * LastSeenTime reports.
 */
using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.Quests;
using Belsavel.UserStat;
using System.Collections.Generic;

namespace Belsavel.Game
{
    public class CitizenResponseDataRouter : ICitizenResponseDatasource, ICityHallLevelDatasource,
                                             ILastSeenTimeDatasource, IPopulationMasteryStarDatasource,
                                             IQuestActiveDatasource, ICellBoardUtils
    {
        private int _citizenResponseId;
        /// <summary>
        /// Write-only; CitizenTextGenerator sets it before evaluating each response's criteria, so
        /// LastSeenTime must be read after that assignment.
        /// </summary>
        public int CitizenResponseId { set { _citizenResponseId = value; } }

        // IQuestActiveDatasource
        public bool IsActiveQuest(int questId)
        {
            return QuestManager.Instance.IsActiveQuest(questId);
        }

        // ICityHallLevelDatasource
        public int CityHallLevel
        {
            get
            {
                return GameContextModel<AppUserInfoMessage, AppUserInfo>.Instance.CityHallLevel;
            }
        }

        // ICellBoardUtils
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

        // ILastSeenTimeDatasource
        public long LastSeenTime
        {
            get
            {
                // Gives 0 for a response never shown, which is what LastSeenTimeForId returns for
                // unknown ids.
                return CitizenTextGenerator.Instance.LastSeenTimeForId(_citizenResponseId);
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
    }
}
