namespace Belsavel.DailyBonus
{
    /// <summary>
    /// The handler of daily bonus notices, as the app sets it.
    /// </summary>
    public static class DailyBonusHandlerFactory
    {
        private static IDailyBonusHandler _handler;

        public static IDailyBonusHandler GetDailyBonusHandler()
        {
            return _handler;
        }

        public static void SetDailyBonusHandler(IDailyBonusHandler handler)
        {
            _handler = handler;
        }
    }
}
