namespace Belsavel.Rewards
{
    /// <summary>
    /// A <c>Reward</c> encapsulates the concept of a reward in the context of an application. It
    /// includes information from the perspective of the model (such as what content will be used to
    /// display the reward) as well as the services necessary to interrogate and apply <c>Reward</c>
    /// instances.
    /// </summary>
    public interface IReward
    {
        string DisplaySpriteName();
        /// <summary>
        /// Settable, unlike the small sprite name, which is worked out on each call.
        /// </summary>
        string DisplaySpriteNameLarge { get; set; }
        string DisplayInteractiveSpriteName();
        string DisplayText();
        string DisplayPrefabName();
		string DisplayValueKey();
		string InteractiveSoundName { get; set; }
		int Count();

        /// <summary>
        /// Applying twice may grant twice; callers should apply once.
        /// </summary>
        void  Apply();
        /// <summary>
        /// Returns the combined reward rather than promising to change either one.
        /// </summary>
        IReward Add(IReward otherReward);
    }
}
