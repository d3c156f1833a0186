/*
 * Reward kinds for business mastery, fixed at zero and one.
 */
namespace Belsavel.Game
{
    public enum BusinessMasteryRewardType
    {
        MYSTERY_CRATE = 0,
        PERMIT = 1
    }
}
