/*
 * Holds leaderboard data for levels and friends' furthest-level progress from the game context. It
 * requests a fresh leaderboard whenever Facebook friend fetching or the server friend update
 * finishes, whether it succeeded or failed. A context update that touches "Leaderboard" drops the
 * cached friend grouping, so the next read rebuilds it from Data.
 */
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Core.API;
using Belsavel.Core.GameContext;
using Belsavel.Social;
using UnityEngine;

namespace Belsavel.Levels
{
public class LevelsLeaderboard : GameContextModel<ILevelsLeaderboardMessage, LevelsLeaderboard>
{
    Dictionary<int, List<string>> _friendFurthestLevelProgress;

    /// <summary>
    /// The getter returns null while Facebook is disconnected. Otherwise it lazily groups friend
    /// keys by furthest level and caches the result until the next "Leaderboard" update or a set.
    /// </summary>
    public Dictionary<int, List<string>> FriendFurthestLevelProgress { 
        set
        {
            _friendFurthestLevelProgress = value;
        }
        get 
        {
            if (!FacebookManager.Instance.IsConnected())
            {
                return null;
            }

            // If Data is null, nothing is built and the cached value, possibly null, is returned;
            // when friends is null, an empty map is cached.
            if (_friendFurthestLevelProgress == null && Data != null)
            {
                _friendFurthestLevelProgress = new Dictionary<int, List<string>>();
                LevelsLeaderboardFriendMapMessage friendMap = Data.LeaderboardMessage.friends;
                if (friendMap != null)
                {
                    foreach (KeyValuePair<string, object> friendMapData in friendMap.data)
                    {
                        // Entries that are not ILevelsLeaderboardFriendMessage are skipped.
                        ILevelsLeaderboardFriendMessage friendMessage = friendMapData.Value as ILevelsLeaderboardFriendMessage;
                        if (friendMessage == null)
                        {
                            continue;
                        }
                        List<string> fbuids = _friendFurthestLevelProgress.GetValueOrDefault(friendMessage.FriendMessage.furthestLevel);
                        if (fbuids == null)
                        {
                            fbuids = new List<string>();
                            _friendFurthestLevelProgress.Add(friendMessage.FriendMessage.furthestLevel, fbuids);
                        }
                        // The map key is the friend's id, added under that friend's furthestLevel;
                        // e.g. two friends both at level 7 give 7 -> [id1, id2].
                        fbuids.Add(friendMapData.Key);
                    }
                }
            }
            return _friendFurthestLevelProgress;
        }
    }

    void Awake()
    {
        GameContextController.OnGameContextUpdated += HandleOnGameContextUpdated;
        FBFriendUpdater.OnFBGetFriendsFailed += OnFBGetFriendsFailed;
        FBFriendUpdater.OnServerFBFriendsUpdatedSuccess += OnFBFriendsUpdatedSuccess;
        FBFriendUpdater.OnServerFBFriendsUpdatedFailed += OnServerFBFriendsUpdatedFailed;
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        GameContextController.OnGameContextUpdated -= HandleOnGameContextUpdated;
        FBFriendUpdater.OnFBGetFriendsFailed -= OnFBGetFriendsFailed;
        FBFriendUpdater.OnServerFBFriendsUpdatedSuccess -= OnFBFriendsUpdatedSuccess;
        FBFriendUpdater.OnServerFBFriendsUpdatedFailed -= OnServerFBFriendsUpdatedFailed;
    }

    private void HandleOnGameContextUpdated(Dictionary<string, object> updatedKeys)
    {
        if (updatedKeys.ContainsKey("Leaderboard"))
        {
            _friendFurthestLevelProgress = null;
        }
    }

    void OnFBGetFriendsFailed(string message)
    {
        GetLeaderboard();
    }

    void OnServerFBFriendsUpdatedFailed(ErrorMessage message)
    {
        GetLeaderboard(); 
    }

    void OnFBFriendsUpdatedSuccess()
    {
        GetLeaderboard();
    }

    void GetLeaderboard()
    {
        // Sends the player's Facebook access token and passes no callback, so this method does not
        // handle the response itself.
        GetLeaderboardMessage msg = new GetLeaderboardMessage(FacebookManager.Instance.GetMyAccessToken());
        StormAPI.Instance.PerformRequest(msg, null);
    }

    /// <summary>
    /// Returns null when Data, progress or its data is missing, or when the entry for level is
    /// absent or is not ILevelsLeaderboardLevelMessage.
    /// </summary>
    public ILevelsLeaderboardLevelMessage LeaderboardForLevel(int level)
    {
        if (Data == null)
        {
            return null;
        }
        LevelsLeaderboardLevelMapMessage levelsDictMessage = Data.LeaderboardMessage.progress;
        if (levelsDictMessage == null || levelsDictMessage.data == null)
        {
            return null;
        }
        return levelsDictMessage.data.GetValueOrDefault(level) as ILevelsLeaderboardLevelMessage;
    }

    /// <summary>
    /// Null when disconnected; otherwise the friends whose furthest level equals level, or null if
    /// there are none.
    /// </summary>
    public List<string> FbuidsForFurthestLevel(int level)
    {
        Dictionary<int, List<string>> friendProgress = FriendFurthestLevelProgress;

        if (friendProgress == null)
        {
            return null;
        }
        return FriendFurthestLevelProgress.GetValueOrDefault(level);
    }

}
}
