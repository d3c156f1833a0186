/*
 * Declares app-specific quest task types as shared static QuestTaskType values, each built from a
 * fixed integer code, along with a constructor that passes a code on to the base type.
 */
using Belsavel.Quests;

namespace Belsavel.Game
{
    public class AppQuestTaskType : QuestTaskType
    {
        /// <summary>
        /// Every field is created as a plain QuestTaskType rather than as AppQuestTaskType, so this
        /// class only groups the values. The codes are not in numeric order, and each code in this
        /// list is distinct, so a new entry should be checked against the whole list.
        /// </summary>
        public static readonly QuestTaskType QuestTaskPopulationHave =                new QuestTaskType(196);
        public static readonly QuestTaskType QuestTaskCollectIngredient =             new QuestTaskType(560);
        public static readonly QuestTaskType QuestTaskPurchaseItem = new QuestTaskType(569);
        public static readonly QuestTaskType QuestTaskDiscovery =                     new QuestTaskType(564);
        public static readonly QuestTaskType QuestTaskHaveDiscovery =                 new QuestTaskType(577);
        public static readonly QuestTaskType QuestTaskStartCraftWithItem =            new QuestTaskType(631);
        public static readonly QuestTaskType QuestTaskHarvestCraftWithItem =          new QuestTaskType(637);
        public static readonly QuestTaskType QuestTaskHaveMasteryStar =               new QuestTaskType(1201);
        public static readonly QuestTaskType QuestTaskGainMasteryStar =               new QuestTaskType(1202);
        public static readonly QuestTaskType QuestTaskSubmitOrderOnCell =             new QuestTaskType(1203);
        public static readonly QuestTaskType QuestTaskHaveCityHallLevel =             new QuestTaskType(1204);
        public static readonly QuestTaskType QuestTaskTapOnCitizen =                  new QuestTaskType(1206);
        public static readonly QuestTaskType QuestTaskCollectRevenue =                new QuestTaskType(1207);
        public static readonly QuestTaskType QuestTaskSocialTradingSellItem =         new QuestTaskType(420);
        public static readonly QuestTaskType QuestTaskSocialTradingBuyItem =          new QuestTaskType(421);
        public static readonly QuestTaskType QuestTaskCompleteBridgeStage =           new QuestTaskType(1208);

        /// <summary>
        /// Passes the integer code straight to QuestTaskType; nothing here checks it against the
        /// static codes above.
        /// </summary>
        public AppQuestTaskType(int type) : base(type) {}
    }
}
