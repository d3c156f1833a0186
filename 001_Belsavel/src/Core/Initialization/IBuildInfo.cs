namespace Belsavel.Core.Initialization
{
    /// <summary>
    /// Interface for objects that create the build info within the BuildInfoManager
    /// </summary>
    public interface IBuildInfo
    {
        /// <summary>
        /// Unique identification number for the app build
        /// </summary>
        int BuildNumber { get; }

        /// <summary>
        /// Time at which the build was complete
        /// </summary>
        string BuildTime { get; }

        /// <summary>
        /// Location of the git repository that holds the commit identified by whichever commit hash variables this class also stores
        /// </summary>
        string GitPath { get; }

        /// <summary>
        /// Branch used to produce this build
        /// </summary>
        string SharedBranchName { get; }

        /// <summary>
        /// Branch used to produce this build
        /// </summary>
        string GameBranchName { get; }

        /// <summary>
        /// Commit hash of the shared code
        /// </summary>
        string SharedCommitHash { get; }

        /// <summary>
        /// Commit hash of the game code
        /// </summary>
        string GameCommitHash { get; }
    }
}
