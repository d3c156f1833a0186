namespace Belsavel.Core
{
    /// <summary>
    /// Interface for retrieving basic information about the user
    /// </summary>
    public interface IUserInfoProvider
    {
        /// <summary>
        /// Id of the user
        /// </summary>
        int Id { get; }

        /// <summary>
        /// Id of the user on MOB (Metadata Object Backend)
        /// </summary>
        string MobId { get; }

        /// <summary>
        /// Level of the user
        /// </summary>
        int Level { get; }
    }
}
