/*
 * String keys for overridable local notification text, grouped into summaries, single and all-item
 * completion messages, reminders, city hall revenue, and timed order messages. Each value follows
 * a colon-separated pattern of the LN prefix, a feature segment and a message kind, such as
 * CRAFTING then SUMMARY, so a new key should keep that shape to sit alongside the others.
 */
namespace Belsavel.Game
{
    /// <summary>
    /// Class containing keys to the overridable strings needed for notification
    /// </summary>
    public static class AppNotificationStringKeys
    {
        // Summary
        public const string kCraftingSummary = "LN:CRAFTING:SUMMARY";
        public const string kBaseGoodsSummary = "LN:BASEGOODS:SUMMARY";
        public const string kConstructionSummary = "LN:CONSTRUCTION:SUMMARY";
        /// <summary>
        /// The POI keys use LANDMARK as their feature segment in every variant, so their strings do
        /// not contain POI.
        /// </summary>
        public const string kPOISummary = "LN:LANDMARK:SUMMARY";
        public const string kBusinessSummary = "LN:BUSINESS:SUMMARY";
        public const string kAppReminderSummary = "LN:LAPSE:SUMMARY";
        /// <summary>
        /// Shares its value with kAppReminderSummary, so both keys look up the same overridable
        /// string and changing that text affects both.
        /// </summary>
        public const string kTimedOrderSetSummary = "LN:LAPSE:SUMMARY";
        public const string kContainerSummary = "LN:CONTAINER:SUMMARY";

        // Completion
        public const string kBaseGoodsItem = "LN:BASEGOODS:ITEM";
        public const string kBaseGoodsAllItems = "LN:BASEGOODS:ALLITEMS";
        public const string kCraftingItem = "LN:CRAFTING:ITEM";
        public const string kCraftingAllItems = "LN:CRAFTING:ALLITEMS";
        public const string kConstructionComplete = "LN:CONSTRUCTION:COMPLETE";
        public const string kPOIComplete = "LN:LANDMARK:COMPLETE";
        public const string kContainerComplete = "LN:CONTAINER:COMPLETE";

        // Reminders
        public const string kCraftingReminder = "LN:CRAFTING:REMINDER";
        public const string kBaseGoodsReminder = "LN:BASEGOODS:REMINDER";
        public const string kConstructionReminder = "LN:CONSTRUCTION:REMINDER";
        public const string kPOIReminder = "LN:LANDMARK:REMINDER";
        public const string kContainerReminder = "LN:CONTAINER:REMINDER";

        // CityHall notifications
        public const string kCityHallRevenue = "LN:CITYHALL:REVENUE";

        // Timed Orders notifications
        public const string kTimedOrderSetNewOrderSetReady = "LN:TIMEDORDER:READY";
        /// <summary>
        /// Timed order keys use the TIMEDORDER feature segment, unlike their summary key above.
        /// </summary>
        public const string kTimedOrderSetRunningOutOfTime = "LN:TIMEDORDER:OUTOFTIME";
        public const string kTimedOrderSetComplete = "LN:TIMEDORDER:COMPLETE";
        public const string kTimedOrderSetReminder = "LN:TIMEDORDER:REMINDER";
    }
}
