using System.Collections.Generic;
using System.Linq;
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.GameContext;
using Belsavel.DailyBonus;
using Belsavel.DisplayNotice;
using Belsavel.DisplayNotice.UI;
using Belsavel.Game;
using Belsavel.Social.ChangeEvents;
using Belsavel.Rewards;
using Belsavel.Rewards.FlyingObject;
using Belsavel.UI;
using UnityEngine;
using Xunit;

namespace Belsavel.Tests
{
    /// <summary>
    /// Notices (jobs 66-69) and social (70-75) of notes/JOBS.md. Notices come as the server sends them,
    /// in the "DisplayNotices" model, and the game scene's NoticeManager presents them.
    /// </summary>
    [Collection("Unity engine")]
    public class JobsSocialTests
    {
        static DisplayNoticesMessage Notices(params object[] notices)
        {
            var message = new DisplayNoticesMessage();
            message.displayNotices = notices.ToList();
            return message;
        }

        /// <summary>
        /// The game data with its notices, the main canvas and the notice dialog's prefab; the game
        /// scene's NoticeManager starts and the background queue presents the first notice.
        /// </summary>
        static T ShowNotice<T>(string dialogName, params (string Key, Core.Protobuf.ProtobufMessage Model)[] models) where T : Component
        {
            GameData.Load(models);
            Views.MainCanvas();
            T view = Views.Prefab(dialogName, typeof(Dialog), typeof(T)).GetComponent<T>();
            new GameObject("Notices").AddComponent<NoticeManager>();
            EngineLoop.RunFrames(10, 0.1f);
            Assert.True(view.gameObject.activeInHierarchy);
            return view;
        }

        // As AppInit sets them once shared init has finished.
        static void FlyingObjects()
        {
            FlyingObjectTargetFactoryManager.SetFactory(new AppFlyingObjectTargetFactory());
            FlyingObjectConfigFactoryManager.SetFactory(new AppFlyingObjectConfigFactory());
        }

        static IChangeEvent[] Queued()
        {
            return GameData.ChangeEvents.ChangeEvents.ToArray();
        }

        // Job 66: the daily bonus notice holds the bonus back from the displayed cash while it is
        // shown; collecting flies it in (the prefab's icon left out: the flight ends at once), gives
        // the display its cash back and closes the dialog.
        [Fact]
        public void DailyBonusNoticeHoldsTheBonusBackUntilCollected()
        {
            AppUserInfoMessage user = GameData.User(42, 5);
            user._baseUserInfoMessage.cash = 1000;
            var strings = new AppStringsMessage();
            strings.data["DAILY_BONUS:DAY_NUMBER"] = "Day {0}";
            var notice = new DailyBonusNoticeMessage();
            notice.dailyBonusCount = 2;
            notice.bonusAmount = 150;
            notice.dailyBonusArray = new[] { 100, 150, 200 };
            DailyBonusHandlerFactory.SetDailyBonusHandler(new AppDailyBonusHandler());
            FlyingObjects();

            GameData.Load(("UserInfo", user), ("AppStrings", strings), ("DisplayNotices", Notices(notice)));
            Views.MainCanvas();
            GameObject prefab = Views.Prefab("DailyBonusNoticeDialog", typeof(Dialog), typeof(DailyBonusNoticeView));
            var days = Enumerable.Range(0, 3).Select(i => Views.Child<FontController>(prefab, "Day" + i)).ToArray();
            var bonuses = Enumerable.Range(0, 3).Select(i => Views.Child<FontController>(prefab, "Bonus" + i)).ToArray();
            var highlights = Enumerable.Range(0, 3).Select(i => new GameObject("Highlight" + i)).ToArray();
            var view = prefab.GetComponent<DailyBonusNoticeView>();
            Views.Set(view, "_dayLabels", days);
            Views.Set(view, "_dayBonusLabels", bonuses);
            Views.Set(view, "_dayHighlights", highlights);
            Views.Set(view, "_bonusAmountLabel", Views.Child<FontController>(prefab, "Amount"));
            new GameObject("Notices").AddComponent<NoticeManager>();
            EngineLoop.RunFrames(10, 0.1f);

            Assert.True(prefab.activeInHierarchy);
            Assert.Equal(new[] { "Day 1", "Day 2", "Day 3" }, days.Select(label => label.text));
            Assert.Equal(new[] { false, true, false }, highlights.Select(highlight => highlight.activeSelf));
            Assert.Equal(850, DisplayValueManager.GetDisplayValue<int>(DisplayValueManager.kCashKey));

            view.OnCollectPressed();
            EngineLoop.RunFrames(3, 0.1f);

            Assert.Equal(1000, DisplayValueManager.GetDisplayValue<int>(DisplayValueManager.kCashKey));
            Assert.False(prefab != null && prefab.activeInHierarchy);
        }

        // Job 67: the gift notice's button records the collected gift and grants its coins (no HUD
        // target here, so nothing flies).
        [Fact]
        public void GiftNoticeCollectsTheGiftAndQueuesIt()
        {
            var notice = new Game.DisplayNotice.AppDynamicSingleGiftNoticeMessage();
            notice.prefabName = "GiftNoticeDialog";
            notice.giftId = 77;
            notice.currencyGroupReward = new Currency.GameCurrencyAmountGroupMessage((int)Currency.CurrencyType.Cash, 250, true);
            FlyingObjects();

            GameData.Load(("UserInfo", GameData.User(42, 5)), ("AppConstants", new AppConstantsMessage()), ("DisplayNotices", Notices(notice)));
            new GameObject("PreLoginInit").AddComponent<AppRewardFactory>().Initialize();
            Views.MainCanvas();
            GameObject prefab = Views.Prefab("GiftNoticeDialog", typeof(Dialog), typeof(Game.DisplayNotice.AppDynamicSingleGiftNoticeView));
            var view = prefab.GetComponent<Game.DisplayNotice.AppDynamicSingleGiftNoticeView>();
            UI3DImage reward = Views.Child<UI3DImage>(prefab, "Reward");
            Views.Set(reward, "_rawImage", Views.Child<UnityEngine.UI.RawImage>(reward.gameObject, "Model"));
            Views.Set(reward, "_fallbackImage", Views.Child<UnityEngine.UI.Image>(reward.gameObject, "Fallback"));
            Views.Set(reward, "_prefabLoader", Views.Child<PrefabLoader>(reward.gameObject, "Pivot"));
            Views.Set(view, "_rewardImage", reward);
            new GameObject("Notices").AddComponent<NoticeManager>();
            EngineLoop.RunFrames(10, 0.1f);
            Assert.True(prefab.activeInHierarchy);

            view.OnActionButtonTriggered();
            EngineLoop.RunFrames(3, 0.1f);

            Assert.Equal(77, Assert.IsType<DynamicNoticeGiftChangeEventMessage>(Assert.Single(Queued())).giftId);
            Assert.Equal(250, Currency.CurrencyManagerFactory.GetCurrencyManager().GetUserCurrency((int)Currency.CurrencyType.Cash).Amount);
        }

        // Job 68: an announcement and a mandatory notice arrive together; the announcement shows
        // first and its button closes it, then the mandatory notice's link is opened and it stays.
        [Fact]
        public void AnnouncementThenMandatoryNoticeOpensItsLink()
        {
            var announcement = new AnnouncementNoticeMessage();
            announcement.text = "New district";
            var mandatory = new MandatoryNoticeMessage();
            mandatory.hasButton = true;
            mandatory.displayNotice = new DisplayNoticeMessage();
            mandatory.displayNotice.action = "goToUrl:https://example.org/update";
            var opened = new List<string>();
            Application.LogCallback log = (text, stack, type) => { if (text.StartsWith("OpenURL: ")) opened.Add(text.Substring(9)); };

            AnnouncementNoticeView announcementView = ShowNotice<AnnouncementNoticeView>("AnnouncementNoticeDialog",
                ("UserInfo", GameData.User(42, 5)), ("DisplayNotices", Notices(announcement, mandatory)));
            GameObject mandatoryDialog = Views.Prefab("MandatoryNoticeDialog", typeof(Dialog), typeof(MandatoryNoticeView));

            announcementView.OnMainActionPressed();
            EngineLoop.RunFrames(10, 0.1f);
            Assert.False(announcementView != null && announcementView.gameObject.activeInHierarchy);
            Assert.True(mandatoryDialog.activeInHierarchy);

            Application.logMessageReceived += log;
            mandatoryDialog.GetComponent<MandatoryNoticeView>().ButtonPressed();
            Application.logMessageReceived -= log;

            Assert.Equal(new[] { "https://example.org/update" }, opened);
            Assert.True(mandatoryDialog.activeInHierarchy);
        }

        // Job 69: the server's rate notice is shown; declining queues the decline and closes it.
        [Fact]
        public void RateNoticeDeclinedQueuesTheDecline()
        {
            var notice = new RateThisGameNoticeMessage();
            notice.headerText = "Enjoying the city?";
            notice.url = "market://details";
            RateThisGameNoticeView view = ShowNotice<RateThisGameNoticeView>("RateThisGameDialog",
                ("UserInfo", GameData.User(42, 5)), ("DisplayNotices", Notices(notice)));

            view.Decline();
            EngineLoop.RunFrames(3, 0.1f);

            Assert.IsType<RateThisGameDeclinedChangeEventMessage>(Assert.Single(Queued()));
            Assert.False(view != null && view.gameObject.activeInHierarchy);
        }
        static GiftMessage Gift(string giftId, string senderFbuid, int itemId)
        {
            return new GiftMessage { giftId = giftId, senderFbuid = senderFbuid, senderProfileId = "p" + senderFbuid, itemId = itemId, itemQuantity = 1 };
        }

        static FacebookFriendPlayingGameDictionaryMessage FriendsPlaying(params string[] fbuids)
        {
            var friends = new FacebookFriendPlayingGameDictionaryMessage();
            foreach (string fbuid in fbuids)
            {
                friends.data[fbuid] = new FacebookFriendPlayingGameMessage { fbuid = fbuid, profileId = "p" + fbuid };
            }
            return friends;
        }

        static AppConstantsMessage SocialConstants(int socialPointsCap)
        {
            var shared = new Core.AppConstants.SharedConstantsMessage { newsPollingInterval = 300, deviceTier = AssetQuality.LOW };
            return new AppConstantsMessage { sharedConstants = shared, socialPointsItemId = 900, socialPointsCap = socialPointsCap, facebookMaximumRequests = 50, fbTimeLimitPerRequest = 3600, isFacebookSupported = true };
        }

        static UserStat.SharedUserStatDictionaryMessage AcceptedSocialPoints(long accepted)
        {
            var stats = new UserStat.SharedUserStatDictionaryMessage();
            stats.data["AcceptedSocialPointsRequest"] = new UserStat.UserStatSubkeyDictionaryMessage();
            stats.data["AcceptedSocialPointsRequest"].data[string.Empty] = accepted;
            return stats;
        }

        // Job 71: accepting the selected gifts takes them out of the news, counts them against the
        // social points cap, marks their senders and queues one collect-and-resend for them.
        [Fact]
        public void AcceptingGiftsQueuesTheirCollectAndResend()
        {
            var news = new NewsMessage();
            news.receivedGifts.Add(Gift("g1", "11", 901));
            news.receivedGifts.Add(Gift("g2", "12", 901));
            news.receivedGifts.Add(Gift("g3", "13", 901));
            GameData.Load(("UserInfo", GameData.User(42, 5)), ("AppConstants", SocialConstants(10)), ("UserStats", AcceptedSocialPoints(0)),
                ("News", news), ("FacebookFriendsPlayingGame", FriendsPlaying("11", "12")));

            bool accepted = new Social.SocialGiftsCollectionDataSource().OnExecuteTapped(new HashSet<string> { "g1", "g2" });

            Assert.True(accepted);
            var collect = Assert.IsType<CollectAndResendGiftChangeEventMessage>(Assert.Single(Queued()));
            Assert.Equal(new[] { "g1", "g2" }, collect.giftIds);
            Assert.Equal(new[] { "p11", "p12" }, collect.profileIds);
            Assert.Equal(new[] { "g3" }, News.Instance.ReceivedGifts().Select(gift => gift.giftId));
            Assert.Equal(2, AppUserStats.Instance.AcceptedSocialPointsRequest);
            Assert.True(FacebookFriendsPlayingGame.Instance.FriendForFbuid("11").cantSendGift);
        }

        // The social points cap: a full cap refuses the gifts; a selection past it is cut to fit.
        [Fact]
        public void GiftsPastTheSocialPointsCapAreRefused()
        {
            var news = new NewsMessage();
            news.receivedGifts.Add(Gift("g1", "11", 901));
            news.receivedGifts.Add(Gift("g2", "12", 901));
            GameData.Load(("UserInfo", GameData.User(42, 5)), ("AppConstants", SocialConstants(3)), ("UserStats", AcceptedSocialPoints(3)), ("News", news));

            Assert.False(new Social.SocialGiftsCollectionDataSource().OnExecuteTapped(new HashSet<string> { "g1", "g2" }));
            Assert.Empty(Queued());
            Assert.Equal(2, News.Instance.ReceivedGifts().Count);

            AppUserStats.Instance.IncreaseAcceptedSocialPointsRequest(-1);
            Assert.False(new Social.SocialGiftsCollectionDataSource().OnExecuteTapped(new HashSet<string> { "g1", "g2" }));
            Assert.Single(Assert.IsType<CollectAndResendGiftChangeEventMessage>(Assert.Single(Queued())).giftIds);
            Assert.Equal(3, AppUserStats.Instance.AcceptedSocialPointsRequest);
        }

        // Job 72: accepting friends' requests queues their acceptance, each sender answered once.
        [Fact]
        public void AcceptingRequestsQueuesTheirAcceptance()
        {
            var news = new NewsMessage();
            news.receivedRequests.Add(new ReceivedRequestMessage { requestId = "r1", senderFbuid = "11", senderProfileId = "p11", itemId = 901 });
            news.receivedRequests.Add(new ReceivedRequestMessage { requestId = "r2", senderFbuid = "12", senderProfileId = "p12", itemId = 901 });
            GameData.Load(("UserInfo", GameData.User(42, 5)), ("AppConstants", SocialConstants(10)), ("News", news));

            Assert.True(new Social.SocialRequestsCollectionDataSource().OnExecuteTapped(new HashSet<string> { "r2" }));

            var accept = Assert.IsType<AcceptRequestChangeEventMessage>(Assert.Single(Queued()));
            Assert.Equal(new[] { "r2" }, accept.requestIds);
            Assert.Equal(new[] { "p12" }, accept.profileIds);
        }

        // Job 73: the invite dialog's send button sends to the selected friends: those playing are
        // queued by profile id and cannot be asked again; every one waits out the request cooldown.
        [Fact]
        public void SendingRequestsQueuesTheFriendsPlaying()
        {
            GameData.Load(("UserInfo", GameData.User(42, 5)), ("AppConstants", SocialConstants(10)), ("FacebookFriendsPlayingGame", FriendsPlaying("11")));
            int sent = 0;

            Social.FBGiftingModel.Instance.SendRequests(new[] { "11", "99" }, AppConstants.Instance.FbTimeLimitPerRequest, AppConstants.Instance.SocialPointsItemId,
                null, "Send", null, count => sent = count);

            Assert.Equal(2, sent);
            var send = Assert.IsType<SendRequestChangeEventMessage>(Assert.Single(Queued()));
            Assert.Equal(new[] { "p11" }, send.toProfileIds);
            Assert.Equal(900, send.requestItemId);
            Assert.True(FacebookFriendsPlayingGame.Instance.FriendForFbuid("11").cantSendRequest);
        }

        // Job 74: with no news yet the poll asks the server, whose reply fills the news; polled again
        // at once it sends nothing.
        [Fact]
        public void PollingNewsAsksTheServerOnlyWhenDue()
        {
            GameData.Load(("UserInfo", GameData.User(42, 5)), ("AppConstants", SocialConstants(10)));
            var news = new NewsMessage();
            news.receivedGifts.Add(Gift("g1", "11", 901));
            int polled = 0;
            System.Action onPolled = () => polled++;
            Social.FBGiftingModel.PollNewsSucceeded += onPolled;
            try
            {
                using (var server = new GameServer(request => GameData.Response(1, ("News", news))))
                {
                    Social.FBGiftingModel.Instance.PollNewsMessage();
                    GameServer.RunFramesUntil(() => polled > 0);
                    Social.FBGiftingModel.Instance.PollNewsMessage();

                    Assert.IsType<Core.API.GetNewsMessage>(Assert.Single(server.Requests));
                }
            }
            finally
            {
                Social.FBGiftingModel.PollNewsSucceeded -= onPolled;
            }
            Assert.Equal(2, polled);
            Assert.Equal("g1", Assert.Single(News.Instance.ReceivedGifts()).giftId);
        }
    }
}
