using System;

namespace Belsavel.UI
{
    /// <summary>
    /// A PresentationAction is an ordered entry into the presentation queue that is handled by UIManager.
    /// </summary>
    public interface IPresentationAction : IComparable<IPresentationAction>, IEquatable<IPresentationAction>
    {
        /// <summary>
        /// The action to take for this entry in the presentation queue.
        /// </summary>
        /// <value>The presentation action.</value>
        Action PresentationAction { get; }

        /// <summary>
        /// The priority to be used in determining the order in the queue for this particular entry.
        /// </summary>
        /// <value>The priority.</value>
        int Priority { get; }

        /// <summary>
        /// The time delay before <c>PresentationAction</c> will be acted upon after
        /// UIManager gives this entry the green light to start. Default is 0.0f.
        /// </summary>
        /// <value>The background delay.</value>
        float BackgroundDelay { get; }

        /// <summary>
        /// Process the <c>PresentationAction</c>.
        /// </summary>
        void Process();

		/// <summary>
		/// Lets the action decline being pushed given the manager's current state.
		/// </summary>
		bool ShouldPushAction(IViewPresentationManager viewPresentationManager);
    }
}
