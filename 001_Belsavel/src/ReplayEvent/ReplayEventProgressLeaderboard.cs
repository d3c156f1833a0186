/*
 * Builds three ranked leaderboards (friends, bucket and hall of fame) from the model's received
 * Data message. Each rank step follows the same path. It clears its list and wraps each source
 * entry in a ReplayEventLeaderboardUser. It gives the local user the progress cached by
 * ReplayEventManager for the current replay event, sorts by progress from highest to lowest, and
 * assigns dense ranks through RankList. Only the bucket list also gets promotion and demotion bar
 * markers from AddZoneBar.
 */
using UnityEngine;
using System;
using Belsavel.Core;
using Belsavel.Core.AppConstants;
using System.Collections.Generic;
using System.Linq;

namespace Belsavel.ReplayEvent
{   
    public class ReplayEventProgressLeaderboard : GameContextModel<ReplayEventProgressLeaderboardMessage, ReplayEventProgressLeaderboard> {

        /// <summary>
        /// The same three list instances are cleared and refilled by each RankAllLists call, so
        /// references taken through the properties below keep pointing at the current contents.
        /// </summary>
        public List<ReplayEventLeaderboardUser> _friendList = new List<ReplayEventLeaderboardUser>();
        public List<ReplayEventLeaderboardUser> _bucketedList = new List<ReplayEventLeaderboardUser>();
        public List<ReplayEventLeaderboardUser> _hallOfFameList = new List<ReplayEventLeaderboardUser>();


        public List<ReplayEventLeaderboardUser> FriendList
        {
            get { return _friendList; }
        }

        public List<ReplayEventLeaderboardUser> BucketedList
        {
            get { return _bucketedList; }
        }

        public List<ReplayEventLeaderboardUser> HallOfFameList
        {
            get { return _hallOfFameList; }
        }

        /// <summary>
        /// The three steps read Data independently; without data every list ends up empty.
        /// </summary>
        public void RankAllLists()
        {
            RankFriendList();
            RankBucketedList();
            RankHallOfFameList();
        }

        private void RankFriendList()
        {
            _friendList.Clear();

            if (HasData())
            {
                if (Data.friendsList != null)
                {
                    for (int i = 0; i < Data.friendsList.values.Length; i++)
                    {
                        ReplayEventLeaderboardUser user = new ReplayEventLeaderboardUser(Data.friendsList.values[i]);
                        _friendList.Add(user);
                    }
                }
            }

            // When HasData() fails the list is still empty here, so Data is only read below once
            // data exists; with no friends the local user is not added either.
            if (_friendList.Count != 0)
            {
                //******************* NOTE *******************
                // the assumption here is that the user is also
                // in friend list and bucket list
                //*********************************************
                if (Data.bucketedList != null)
                {
                    IReplayEvent replayEvent = ReplayEventManager.Instance.GetCurrentReplayEvent();
                    for (int i = 0; i < Data.bucketedList.values.Length; i++)
                    {
                        if (Data.bucketedList.values[i].userId == UserInfo.Instance.Id)
                        {
                            ReplayEventLeaderboardUser user = new ReplayEventLeaderboardUser(Data.bucketedList.values[i]);
                            // Replaces the progress in the message with the cached value for the
                            // current event, so the local user's row shows that value.
                            user.userMessage.progress = ReplayEventManager.Instance.GetCachedReplayEventProgress(replayEvent);
                            _friendList.Add(user);    
                        }
                    }   
                }

                // Sorting ascending and then reversing gives descending order; the order of rows
                // with equal progress is not kept stable, but they receive the same rank anyway.
                _friendList.Sort((x, y) => (x.userMessage.progress).CompareTo(y.userMessage.progress));
                _friendList.Reverse();

                RankList(_friendList);
            }
        }

        /// <summary>
        /// Dense ranking over a list already sorted by descending progress: progress 50, 50, 30, 10
        /// gives ranks 1, 1, 2, 3, with no gaps after ties.
        /// </summary>
        private void RankList(List<ReplayEventLeaderboardUser> userList)
        {
            int currentRank = 1;

            if(userList.Count == 0)
                return;

            userList[0].rank = currentRank;

            for (int i = 1; i < userList.Count; i++)
            {
                if(userList[i].userMessage.progress != userList[i-1].userMessage.progress)
                    currentRank++;

                userList[i].rank = currentRank;
            }
        }

        private void RankBucketedList()
        {
            _bucketedList.Clear();

            if (HasData())
            {
                if (Data.bucketedList != null)
                {
                    IReplayEvent replayEvent = ReplayEventManager.Instance.GetCurrentReplayEvent();
                    for (int i = 0; i < Data.bucketedList.values.Length; i++)
                    {
                        ReplayEventLeaderboardUser user = new ReplayEventLeaderboardUser(Data.bucketedList.values[i]);
                        if(Data.bucketedList.values[i].userId == UserInfo.Instance.Id)
                        {
                            user.userMessage.progress = ReplayEventManager.Instance.GetCachedReplayEventProgress(replayEvent);
                        }
                        _bucketedList.Add(user);
                    }
                }

                // Runs even when bucketedList is null, in which case it only handles an empty
                // list.
                _bucketedList.Sort((x, y) => (x.userMessage.progress).CompareTo(y.userMessage.progress));
                _bucketedList.Reverse();
                RankList(_bucketedList);
                AddZoneBar();
            }
        }

        /// <summary>
        /// Takes the league from the top row and applies its promotion and demotion ranks to the
        /// whole bucket; a league missing from either table yields 0, which no rank ever equals or
        /// falls below, so no bar is set.
        /// </summary>
        private void AddZoneBar()
        {
            if (_bucketedList.Count == 0)
                return;
            int userLeague = _bucketedList[0].userMessage.league;
            int promotionRank = SharedConstants.Instance.ReplayEventPromotions.GetValueOrDefault(userLeague);
            int demotionRank = SharedConstants.Instance.ReplayEventDemotions.GetValueOrDefault(userLeague);

            for (int i = 0; i < _bucketedList.Count; i++)
            {
                // The promotion bar goes on the last row ranked above promotionRank: with
                // promotionRank 4 and ranks 1, 2, 3, 3, 4 it lands on the second row ranked 3, and
                // on the final row if every rank is below 4.
                if (_bucketedList[i].rank < promotionRank)
                {
                    if (i == _bucketedList.Count - 1 || _bucketedList[i + 1].rank == promotionRank)
                    {
                        _bucketedList[i].barType = LeaderboardBarType.Promotion;
                        // A row that takes the promotion bar skips the demotion check.
                        continue;
                    }
                }
                // The demotion bar goes on the last row with exactly demotionRank when a
                // lower-ranked row follows: ranks 8, 8, 9 with demotionRank 8 mark the second 8;
                // the scan stops either way once that row is found or the list ends.
                if (_bucketedList[i].rank == demotionRank)
                {
                    if (i == _bucketedList.Count - 1)
                    {
                        break;
                    }
                    if (_bucketedList[i + 1].rank > demotionRank)
                    {
                        _bucketedList[i].barType = LeaderboardBarType.Demotion;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Same steps as the bucket list, without zone bars.
        /// </summary>
        private void RankHallOfFameList()
        {
            _hallOfFameList.Clear();

            if (HasData())
            {
                if (Data.hallOfFameList != null)
                {
                    IReplayEvent replayEvent = ReplayEventManager.Instance.GetCurrentReplayEvent();
                    for (int i = 0; i < Data.hallOfFameList.values.Length; i++)
                    {
                        ReplayEventLeaderboardUser user = new ReplayEventLeaderboardUser(Data.hallOfFameList.values[i]);
                        if (Data.hallOfFameList.values[i].userId == UserInfo.Instance.Id)
                        {
                            user.userMessage.progress = ReplayEventManager.Instance.GetCachedReplayEventProgress(replayEvent);
                        }
                        _hallOfFameList.Add(user);
                    }
                }

                _hallOfFameList.Sort((x, y) => (x.userMessage.progress).CompareTo(y.userMessage.progress));
                _hallOfFameList.Reverse();

                RankList(_hallOfFameList);
            }
        }
    }

}
