using Belsavel.Core;

namespace Belsavel.Game
{
    /// <summary>
    /// Met when the player's city hall is ready to be upgraded.
    /// </summary>
    public class ReadyToUpgradeCityHallCriterion<T> : ICriterion<T>
    {
        public bool IsCriterionMet(T entity)
        {
            return GameContextModel<AppUserInfoMessage, AppUserInfo>.Instance.IsCityHallReadyToUpgrade();
        }
    }
}
