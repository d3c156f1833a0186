/*
 * Loads a player with two received gifts, a social points cap and the count of social points
 * requests already accepted. It then checks what the gift collection data source does at the cap
 * and one below it. The results are read from the queued change events, News and AppUserStats.
 */
using System.Collections.Generic;
using System.Linq;
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.GameContext;
using Belsavel.Game;
using Belsavel.Social.ChangeEvents;
using Belsavel.UI;
using UnityEngine;
using Xunit;

namespace Belsavel.Tests
{
    /// <summary>
    /// Social (71-74) of notes/JOBS.md: the social points cap.
    /// </summary>
    [Collection("Unity engine")]
    public class JobsSocialTests
    {
        static IChangeEvent[] Queued()
        {
            // Copies the queue as it is now, so assertions see a fixed snapshot.
            return GameData.ChangeEvents.ChangeEvents.ToArray();
        }

        static GiftMessage Gift(string giftId, string senderFbuid, int itemId)
        {
            // The profile id is the sender's fbuid with a leading p, and each gift is one of its
            // item.
            return new GiftMessage { giftId = giftId, senderFbuid = senderFbuid, senderProfileId = "p" + senderFbuid, itemId = itemId, itemQuantity = 1 };
        }

        static AppConstantsMessage SocialConstants(int socialPointsCap)
        {
            // Only socialPointsCap varies; every other value here is the same for each caller.
            var shared = new Core.AppConstants.SharedConstantsMessage { newsPollingInterval = 300, deviceTier = AssetQuality.LOW };
            return new AppConstantsMessage { sharedConstants = shared, socialPointsItemId = 900, socialPointsCap = socialPointsCap, facebookMaximumRequests = 50, fbTimeLimitPerRequest = 3600, isFacebookSupported = true };
        }

        static UserStat.SharedUserStatDictionaryMessage AcceptedSocialPoints(long accepted)
        {
            // Seeds the accepted count that AppUserStats.AcceptedSocialPointsRequest reports.
            var stats = new UserStat.SharedUserStatDictionaryMessage();
            stats.data["AcceptedSocialPointsRequest"] = new UserStat.UserStatSubkeyDictionaryMessage();
            stats.data["AcceptedSocialPointsRequest"].data[string.Empty] = accepted;
            return stats;
        }

        // The social points cap: a full cap refuses the gifts; a selection past it is cut to fit.
        [Fact]
        public void GiftsPastTheSocialPointsCapAreRefused()
        {
            var news = new NewsMessage();
            news.receivedGifts.Add(Gift("g1", "11", 901));
            news.receivedGifts.Add(Gift("g2", "12", 901));
            // Cap 3 with 3 already accepted leaves no room for either gift.
            GameData.Load(("UserInfo", GameData.User(42, 5)), ("AppConstants", SocialConstants(3)), ("UserStats", AcceptedSocialPoints(3)), ("News", news));

            // Neither gift is collected: no event is queued and News still holds both.
            Assert.False(new Social.SocialGiftsCollectionDataSource().OnExecuteTapped(new HashSet<string> { "g1", "g2" }));
            Assert.Empty(Queued());
            Assert.Equal(2, News.Instance.ReceivedGifts().Count);

            // Lowering the count to 2 leaves room for one of the two selected gifts.
            AppUserStats.Instance.IncreaseAcceptedSocialPointsRequest(-1);
            Assert.False(new Social.SocialGiftsCollectionDataSource().OnExecuteTapped(new HashSet<string> { "g1", "g2" }));
            // The single collect and resend event carries one gift id, and the count rises back to
            // 3, the cap.
            Assert.Single(Assert.IsType<CollectAndResendGiftChangeEventMessage>(Assert.Single(Queued())).giftIds);
            Assert.Equal(3, AppUserStats.Instance.AcceptedSocialPointsRequest);
        }

    }
}
