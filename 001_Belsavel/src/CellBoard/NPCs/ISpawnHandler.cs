namespace Belsavel.CellBoard.NPCs
{
    /// <summary>
    /// Describes behavior for spawn handlers of the given entity type.
    /// </summary>
    /// <typeparam name="T">The entity type which handler can manage.</typeparam>
    public interface ISpawnHandler<T> where T : ISpawnable
    {
        /// <summary>
        /// Called when the entity has been spawned.
        /// </summary>
        /// <param name="entity">The spawned entity.</param>
        void OnSpawned(T entity);

        /// <summary>
        /// Called when a spawn should reset.
        /// </summary>
        /// <returns><c>true</c> if should reset, <c>false</c> otherwise.</returns>
        bool ShouldReset(T entity);
    }
}
