/*
 * Model for the current user's replay event leaderboard info; getUserLeague returns its league, or
 * 0 until a message has arrived.
 */
using UnityEngine;
using Belsavel.Core;

namespace Belsavel.ReplayEvent
{   
    public class UserReplayEventLeaderboardInfo : GameContextModel<UserReplayEventLeaderboardInfoMessage, UserReplayEventLeaderboardInfo> {

        protected override void HandleDataUpdated(UserReplayEventLeaderboardInfoMessage data)
        {

        }

        public int getUserLeague()
        {
            if (HasData())
            {
                return Data.league;
            }
            
            return 0;
        }
    }

}
