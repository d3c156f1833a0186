/*
 * Defines nine int constants, 0 to 8, for notification categories; being const, their values are
 * compiled into callers, so renumbering needs callers rebuilt.
 */
namespace Belsavel.Game
{
	public static class LocalNotificationCategory
	{
		public const int kCrafting 			    = 0;
		public const int kBaseGoods 			= 1;
		public const int kConstruction			= 2;
		public const int kPOI					= 3;
        public const int kBusiness              = 4;
        public const int kCityHallDailyBonus    = 5;
        public const int kAppReminder           = 6;
        public const int kTimedOrderSet         = 7;
        public const int kContainer             = 8;
    }
}
