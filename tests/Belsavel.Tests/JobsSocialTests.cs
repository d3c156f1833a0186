using System.Collections.Generic;
using System.Linq;
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.GameContext;
using Belsavel.DailyBonus;
using Belsavel.DisplayNotice;
using Belsavel.DisplayNotice.UI;
using Belsavel.Game;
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
    }
}
