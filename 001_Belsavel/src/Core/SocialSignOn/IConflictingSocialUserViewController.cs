using System.Collections.Generic;

namespace Belsavel.Core.SocialSignOn {

    /// <summary>
    /// Interface for instantiations that can act as conflicting user profile selectors
    /// </summary>
    public interface IConflictingSocialUserViewController 
    {
        /// <summary>
        /// Method that starts the flow of user selection for conflicting profiles
        /// </summary>
        /// <param name="userProfiles">List of user profiles that the user can select between</param>
        /// <param name="callback">Callback that receives the selected user profile</param>
        void ShowView(List<ISocialUserProfile> userProfiles, SocialSignOnManager.SelectUserProfileCallback callback);
    }
}
