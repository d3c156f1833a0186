namespace Belsavel.Rewards
{
    public enum RewardApplyType
    {
        /// <summary>
        /// Order sets the underlying values 0, 1, 2; add new members at the end.
        /// </summary>
        ON_COLLECT,
        PRE_COLLECT,
        NEVER,
        /// <summary>
        /// Credits the reward without touching the displayed value.
        /// </summary>
        APPLY_ONLY,
    }
}
