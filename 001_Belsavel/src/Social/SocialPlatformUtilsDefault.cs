/*
 * An inert platform: every operation does nothing, Authenticated is always false, and both names
 * are empty. Callbacks passed to ReportScore or UnlockAchievement are never invoked. The empty
 * Initialize skips base.Initialize, so no dismiss handlers are subscribed, and the base Instance
 * never creates this class.
 */
using System;
using UnityEngine;

namespace Belsavel.Social
{
    public class SocialPlatformUtilsDefault : SocialPlatformUtils
    {
        public SocialPlatformUtilsDefault()
        {
        }

        public override void Initialize()
        {
        }

        public override void Authenticate(bool automatically = false)
        {
        }

        public override bool Authenticated()
        {
            return false;
        }

        public override void ShowLeaderboardUI(string leaderboardName)
        {
        }

        public override void ReportScore(long highScore, string leaderboardName, Action<bool> callback)
        {
        }

        public override void UnlockAchievement(string achievementName, Action<bool> callback)
        {
        }

        public override void ShowAchievementUI()
        {
        }

        public override void SignOut(bool silently = false)
        {
        }

        public override string GetUserName()
        {
            return string.Empty;
        }

        public override string GetNetworkName()
        {
            return string.Empty;
        }
    }
}
