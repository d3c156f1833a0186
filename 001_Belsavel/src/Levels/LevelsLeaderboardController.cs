/*
 * Supplies rows for one level's leaderboard collection view. Initialize merges friends' scores for
 * levelId (only while Facebook is connected), the player's own score under the key "Me" and any
 * fakeScores. It sorts them from highest score down and drops rows without a positive score or a
 * display name. The collection view then asks for counts, prefab names, sizes and setup of each
 * row, and OnSetupElement gives each row an item controller with its name, score, place, picture
 * source and this controller's gift settings.
 */
using System;
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Core.API;
using Belsavel.Core.GameContext;
using Belsavel.LorreNo;
using Belsavel.Social;
using Belsavel.UI;
using UnityEngine;

namespace Belsavel.Levels
{

public class LevelsLeaderboardController : ICollectionViewDataProvider, ICollectionElementDataProvider<KeyValuePair<string, int>>, ICollectionElementCallbackSubscriber
{
    public class FakeScore
    {
        public string name;
        public int score;
        public string picture;
    }

    /// <summary>
    /// Keyed like friend scores and added with Dictionary.Add, so a key equal to "Me" or to a real
    /// friend's id throws in Initialize.
    /// </summary>
    public Dictionary<string, FakeScore> fakeScores = new Dictionary<string, FakeScore>();
    private LevelsLeaderboardView _view;

    public int giftItemId;
    public string giftMessage;
    public string giftDialogTitle;
    public int myScore;
    public int levelId;
    public Action fbConnectAction;
    public Action fbInviteAction;
    public int fbReward;
    public bool showFBRewardView;
    public Func<string, bool> cantSendGiftFunction;
    public Action<List<string>, int, string, string> fbSendGiftAction;

    /// <summary>
    /// Rows in display order after Initialize; the key is a friend id, "Me" or a fake-score key,
    /// and the value is the score.
    /// </summary>
    List<KeyValuePair<string, int>> _itemList = new List<KeyValuePair<string, int>>();

    /// <summary>
    /// Display names for row keys other than "Me"; not cleared between Initialize calls.
    /// </summary>
    Dictionary<string, string> _friendNames = new Dictionary<string, string>();

    public LevelsLeaderboardController(LevelsLeaderboardView view)
    {
        _view = view;
    }

    static string kMyName = "Me";
    static string kDefaultMeProfileImage = "container_leaderboard_me_default.png";

    public void Initialize()
    {
        ILevelsLeaderboardLevelMessage levelMessage = LevelsLeaderboard.Instance.LeaderboardForLevel(levelId);

        Dictionary<string, int> friendscore;
        if (FacebookManager.Instance.IsConnected() && levelMessage != null && levelMessage.LevelMessage.scores != null && levelMessage.LevelMessage.scores.data != null)
        {
            friendscore = new Dictionary<string, int>(levelMessage.LevelMessage.scores.data);
        }
        else
        {
            friendscore = new Dictionary<string, int>();
        }

        // "Me" is always added, even with no friends, but it is dropped below if myScore is 0 or
        // less.
        friendscore.Add(kMyName, myScore);

        foreach (KeyValuePair<string, FakeScore> pair in fakeScores)
        {
            FakeScore score = pair.Value;
            friendscore.Add(pair.Key, score.score);
        }

        Dictionary<string, FacebookFriendPlayingGameMessage> friendListMessages = null;
        if (FacebookFriendsPlayingGame.Instance.FriendsPlayingGame != null)
        {
            friendListMessages = FacebookFriendsPlayingGame.Instance.FriendsPlayingGame.data;
        }
        else
        {
            friendListMessages = new Dictionary<string, FacebookFriendPlayingGameMessage>();
        }

        _itemList = friendscore.ToList();
        // Sorts by descending score; List.Sort is not stable, so rows with equal scores may come
        // out in any order.
        _itemList.Sort((firstPair, secondPair) => 
        {
            if (firstPair.Value < secondPair.Value)
            {
                return 1;
            }
            else if (firstPair.Value > secondPair.Value)
            {
                return -1;
            }
            
            return 0;
        });

        // Walks backwards so that RemoveAt does not shift entries that are still to be visited.
        for (int i = _itemList.Count - 1; i >= 0; i--)
        {
            KeyValuePair<string, int> item = _itemList[i];
            if (item.Value <= 0)
            {
                _itemList.RemoveAt(i);
                continue;
            }
            if (!item.Key.Equals(kMyName))
            {
                if (fakeScores.ContainsKey(item.Key))
                {
                    FakeScore fbFriend = fakeScores[item.Key];
                    _friendNames.Update(item.Key, fbFriend.name);
                } 
                else 
                {
                	// Real friends need an entry with a non-empty fbName in FriendsPlayingGame;
                	// otherwise their row is removed.
                	FacebookFriendPlayingGameMessage fbFriend = friendListMessages.GetValueOrDefault(item.Key);
	                if (fbFriend == null || string.IsNullOrEmpty(fbFriend.fbName))
	                {
	                    _itemList.RemoveAt(i);
	                    continue;
	                }
	                _friendNames.Update(item.Key, fbFriend.fbName);
                }
            }
        }
    }
   
    public int GetElementsCount()
    {
        return _itemList.Count;
    }

    public string GetElementName(int index)
    {
        string elemName = "LeaderboardFriend";
        KeyValuePair<string, int> data = GetElementData(index);
        // An index past the end yields the default pair, which keeps the "LeaderboardFriend" name.
        if (!data.Equals(default(KeyValuePair<string, int>)))
        {
            bool isMe = data.Key.Equals(kMyName);
            // E.g. the "Me" row in landscape gives "LeaderboardMeLandscape".
            if (DeviceUtils.IsGameLandscapeOrientation())
            {
                elemName = isMe ? "LeaderboardMeLandscape" : "LeaderboardFriendLandscape";
            }
            else
            {
                elemName = isMe ? "LeaderboardMe" : "LeaderboardFriend";
            }
        }
        return elemName;
    }


    public string GetStandinName(int index)
    {
        return "----------";
    }

    /// <summary>
    /// Every row has the same fixed cell size from the view's layout and no flexible growth.
    /// </summary>
    public Size GetElementSize(int index)
    {
        return new Size(_view.Layout.cellSize.x, _view.Layout.cellSize.y);
    }

    public Size GetElementMinSize(int index)
    {
        return new Size(_view.Layout.cellSize.x, _view.Layout.cellSize.y);
    }

    public int GetElementFlexibleWidth(int index)
    {
        return 0;
    }

    public int GetElementFlexibleHeight(int index)
    {
        return 0;
    }

    public void OnSetupElement(ICollectionViewElement element)
    {
        LevelsLeaderboardItemView cell = element as LevelsLeaderboardItemView;
        if (cell == null)
        {
            return;
        }
        int index = cell.Index;        
        KeyValuePair<string, int> data = GetElementData(index);
       
        string fbuid = null;
        string name = null;
        // The player's own row uses the player's Facebook user id as fbuid and shows the name
        // "Me".
        if (data.Key.Equals(kMyName))
        {
            fbuid = FacebookManager.Instance.GetMyUserId();
            name = data.Key;
        }
        else
        {
            fbuid = data.Key;
            name = _friendNames.GetValueOrDefault(data.Key);
        }

        string imageName = null;
        // Fake rows carry no fbuid and use their own picture name; the own row gets the default me
        // image; real friends get only their fbuid.
        if (fakeScores.ContainsKey(data.Key))
        {
            fbuid = null;
            imageName = fakeScores[data.Key].picture;
        }
        else if (data.Key.Equals(kMyName))
        {
            imageName = kDefaultMeProfileImage;
        }
      
        
        LevelsLeaderboardItemController controller = new LevelsLeaderboardItemController();
        controller.name = name;
        controller.score = data.Value;
        // Places are 1-based and follow the sorted order, so index 0, the highest score, is place
        // 1.
        controller.place = index + 1;
        controller.fbuid = fbuid;
        controller.imageName = imageName;

        controller.giftItemId = giftItemId;
        controller.giftMessage = giftMessage;
        controller.giftDialogTitle = giftDialogTitle;
        controller.sendGiftAction = fbSendGiftAction;
        controller.cantSendGiftFunction = cantSendGiftFunction;
        cell.Configure(controller);
    }

    public void OnCleanupElement(ICollectionViewElement element)
    {
        LevelsLeaderboardItemView cell = element as LevelsLeaderboardItemView;
        if (cell != null)
        {
            cell.Reset();
        }
    }
    
    
    /// <summary>
    /// An index past the end returns a pair with a null key and a score of 0.
    /// </summary>
    public KeyValuePair<string, int> GetElementData(int index)
    {
        if (index >= _itemList.Count)
        {
            return new KeyValuePair<string, int>();
        }
        return _itemList[index];
    }

    /// <summary>
    /// Both actions are optional; nothing happens when they are unset.
    /// </summary>
    public void ConnectToFacebook()
    {
        if (fbConnectAction != null)
        {
            fbConnectAction();
        }
    }

    public void InviteFacebookFriends()
    {
        if (fbInviteAction != null) 
        {
            fbInviteAction();
        }
    }
}
}
