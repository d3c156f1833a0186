/*
 * Reacts to the daily bonus notice being set and to the bonus being collected, and formats a day
 * number for display.
 */
using Belsavel.DisplayNotice;

namespace Belsavel.DailyBonus
{
    public interface IDailyBonusHandler
    {
        void OnDailyBonusNoticeSet(DailyBonusNoticeMessage notice);
        void OnDailyBonusCollected(DailyBonusNoticeViewController controller);
        string DayNumberString(int dayNumber);
    }
}
