namespace Belsavel.Crafting
{
    /// <summary>
    /// Defines required capabilities of objects to perform crafting
    /// </summary>
    public interface ICraftModel
    {
        /// <summary>
        /// Starts the crafting of the specified craft. Typically makes a server call
        /// </summary>
        /// <returns>True if craft started successfully, false if there was an issue, e.g. out of ingredients</returns>
        bool StartCraft(int craftId);

        /// <summary>
        /// Accelerates the remaining time on crafting to mature status. Typically makes a server call
        /// </summary>
        /// <returns>True if fertilization was successful, false if there was an issue, e.g. insufficient funds to fertilize</returns>
        bool Fertilize();

        /// <summary>
        /// Returns maturity rate: 0-100% done for this craft
        /// </summary>
        int CraftMaturity { get; }

        /// <summary>
        /// Returns how much time this craft has been going for, if not completed
        /// </summary>
        int CraftTimeElapsed { get; }

        /// <summary>
        /// Returns how much time is left on this craft, if not completed
        /// </summary>
        int CraftTimeRemaining { get; }

        /// <summary>
        /// Returns cost in the game's currency to fertilize the active craft
        /// </summary>
        int FertilizeCost { get; }
    }
}
