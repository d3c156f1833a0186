/*
 * Lists item lock reasons; NotLocked is -1 and the rest run 1 to 6, so the default value 0 matches
 * none.
 */
namespace Belsavel.Game
{
    public enum ItemLockedReason
    {
        NotLocked = -1,
        LockedByCityHallLevel = 1,
        LockByLimit,
        LockByQuest,
        LockByWorldEvent,
		LockByNeedsEarlyUnlock,
        LockedByMasteryStars,
    }
}
