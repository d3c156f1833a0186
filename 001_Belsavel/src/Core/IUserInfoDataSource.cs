namespace Belsavel.Core
{
    /// <summary>
    /// Interface for data source
    /// </summary>
    public interface IUserInfoDataSource
    {
        /// <summary>
        /// User ID
        /// </summary>
        int Id { get; }

        /// <summary>
        /// User's Mob ID
        /// </summary>
        string MobId { get; }

        /// <summary>
        /// User's level
        /// </summary>
        int Level { get; }
    }
}
