/*
 * Defines eighteen int constants, 0 to 17, for local notification priorities, each value distinct
 * and consecutive.
 */
namespace Belsavel.Game
{
	public static class LocalNotificationPriority
	{	
        /// <summary>
        /// Being const, these values are copied into calling code at compile time, so changing one
        /// needs every caller rebuilt.
        /// </summary>
        public const int kPOIRepaired                       = 0;
        public const int kContainerCompleted                = 1;
        public const int kConstructionCompleted             = 2;
        public const int kAllCraftFinished                  = 3;
        public const int kBusinessOrderReady                = 4;
        public const int kCityHallDailyBonusFull            = 5;
        public const int kOneCraftFinished                  = 6;
        public const int kAllBaseGoodsFinished              = 7;
        public const int kOneBaseGoodsFinished              = 8;
        public const int kAllCraftFinishedReminder          = 9;
        public const int kConstructionCompletedReminder     = 10;
        public const int kContainerReminder                 = 11;
        public const int kPOIRepairedReminder               = 12;
        /// <summary>
        /// kAppReminder here is 13 while LocalNotificationCategory.kAppReminder is 6; the two share
        /// a name but not a value, so always qualify by class.
        /// </summary>
        public const int kAppReminder                       = 13;
        public const int kTimedOrderSetNewOrderSetReady     = 14;
        public const int kTimedOrderSetRunningOutOfTime     = 15;
        public const int kTimedOrderSetRepaired             = 16;
        public const int kTimedOrderSetRepairedReminder     = 17;
    }
}
