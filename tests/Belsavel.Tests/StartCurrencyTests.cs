using System.Linq;
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.GameContext;
using Belsavel.Shop;
using Belsavel.Game;
using Belsavel.UI;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Belsavel.Tests.PlayerStart;

namespace Belsavel.Tests
{
    /// <summary>
    /// Jobs 61-78 and 85 from the player's start: the currency shop, the notices, Facebook and social, the
    /// settings, notifications and ads. The store is the GoogleIAB stand-in and Facebook is Soomla's: they
    /// sell and sign in only what a test has set.
    /// </summary>
    [Collection("Unity engine")]
    public class StartCurrencyTests
    {
        static T Shown<T>() where T : Component
        {
            return ViewManagerRegistry.MainViewManager.GetComponentsInChildren<T>().FirstOrDefault(view => view.gameObject.activeInHierarchy);
        }

        /// <summary>
        /// Runs frames until the server stand-in has received an event or request of type T (the game flushes its
        /// change events on a timer), and gives the last one.
        /// </summary>
        static T Received<T>(Player.Player player, System.Func<T, bool> which = null) where T : class
        {
            for (int frame = 0; frame < 600 && Reached(player, which) == null; frame++)
            {
                EngineLoop.RunFrame(0.1f);
                System.Threading.Thread.Sleep(2);
            }
            return Reached(player, which);
        }

        static T Reached<T>(Player.Player player, System.Func<T, bool> which) where T : class
        {
            return player.Server.ReceivedChangeEvents.OfType<T>().Concat(player.Server.ReceivedRequests.OfType<T>())
                .LastOrDefault(received => which == null || which(received));
        }

        static void PressHUD(string button)
        {
            Press(Shown<HUDView>(), button);
        }

        /// <summary>
        /// The names of the dialogs shown (the daily bonus's among them, under the others, until it is collected).
        /// </summary>
        static string[] ShownDialogs()
        {
            return ViewManagerRegistry.MainViewManager.GetComponentsInChildren<Dialog>().Where(dialog => dialog.gameObject.activeInHierarchy)
                .Select(dialog => dialog.name).ToArray();
        }

        /// <summary>
        /// The HUD's shop category pressed: the shop it opens.
        /// </summary>
        static ShopView OpenTheShop(int category)
        {
            HUDView hud = Shown<HUDView>();
            Views.Click(hud.ShopButtonContainer.GetComponentsInChildren<HUDShopButtonCategoryView>()[category].GetComponent<Button>());
            EngineLoop.RunFrames(10, 0.1f);
            return Shown<ShopView>();
        }

        // Job 60 on the shipped content: the decorations' oak tree is priced in tickets (300, more than the login gift's
        // 250). The one in storage taken is placed free; the next, tapped by a user with no tickets, is not taken but
        // shows what is short, and the dialog's button closes it and goes to where tickets are earned, centring the
        // camera on the boardwalk.
        [Fact]
        public void ShortOfTicketsForAShopItemTheCurrencyNeededDialogGoesToTheBoardwalk()
        {
            PlayerStart.Run(player =>
            {
                ShopView shop = OpenTheShop(4);
                StartTests.DragAndBuy(StartTests.Take(shop, "Oak Tree"), new Vector3(10f, 0f, 13f));
                Views.Click(shop.ItemCollectionView.GetComponentsInChildren<ShopItemView>()
                    .Single(item => Text(item, "_nameLabel") == "Oak Tree").GetComponentInChildren<Toggle>());
                EngineLoop.RunFrames(10, 0.1f);
                Assert.Null(Shown<ItemMoveView>());

                Press(Shown<CurrencyNeededView>(), "ActionButton");
                Assert.Null(Shown<CurrencyNeededView>());
                EngineLoop.RunFrames(30, 0.1f);
                Vector2 boardwalk = Camera.main.WorldToScreenPoint(CellBoard.Cell.GetCellWithBaseItemId(22004).pivot.position);
                Assert.True(Vector2.Distance(boardwalk, new Vector2(Screen.width, Screen.height) / 2f) < 1f, boardwalk.ToString());
                StartTests.CloseShop(shop);
            });
        }

        // Job 63 on the shipped content: six sawmills (300 coins) bought from the shop leave the HUD's balance at 200;
        // the seventh's tap takes nothing and offers the coin packages covering the shortfall; the one taken is paid in
        // gems, and the sawmill, taken again, is bought with its coins.
        [Fact]
        public void ShortOfCoinsTheShopOffersACoinPackageBoughtWithGems()
        {
            PlayerStart.Run(player =>
            {
                HUDView hud = Shown<HUDView>();
                Views.Click(hud.ShopButtonContainer.GetComponentsInChildren<HUDShopButtonCategoryView>()[2].GetComponent<Button>());
                EngineLoop.RunFrames(10, 0.1f);
                ShopView shop = Shown<ShopView>();
                for (int x = 1; x < 19; x += 3)
                {
                    StartTests.DragAndBuy(StartTests.Take(shop, "Sawmill"), new Vector3(x, 0f, 13f));
                }
                Assert.Equal(200, DisplayValueManager.GetActualValue<int>(DisplayValueManager.kCashKey));

                Views.Click(shop.ItemCollectionView.GetComponentsInChildren<ShopItemView>()
                    .Single(item => Text(item, "_nameLabel") == "Sawmill").GetComponentInChildren<Toggle>());
                EngineLoop.RunFrames(10, 0.1f);
                Assert.Null(Shown<ItemMoveView>());
                NotEnoughCurrencyView upsell = Shown<NotEnoughCurrencyView>();
                Press(upsell.GetComponentInChildren<CurrencyShopItemView>(), "BuyButton");

                var bought = Received<BuyAllItemsChangeEventMessage>(player);
                Assert.Equal(AppBuyAllItemsChangeEventSource.COIN_UPSELL, bought.trackingSource);
                Assert.Equal(40, UserInfo.Instance.FavorAmount);
                EngineLoop.RunFrames(10, 0.1f);
                StartTests.DragAndBuy(Object.FindObjectsOfType<AppCell>().Single(cell => !cell.IsPlacedInWorld()), new Vector3(4f, 0f, 15f));
                Received<AddCellChangeEventMessage>(player, added => player.Server.ReceivedChangeEvents.OfType<AddCellChangeEventMessage>().Count() == 7);
                Assert.Equal(0, DisplayValueManager.GetActualValue<int>(DisplayValueManager.kCashKey));
                // Closed as the player closes it, the shop lets go of the game's static events.
                StartTests.CloseShop(shop);
            });
        }

        // The store's payment of a purchase; a paid purchase is held until the server confirms its order.
        static void Pay(string productId, string orderId)
        {
            GoogleIAB.SetPurchase(new GooglePurchase(productId, orderId,
                "{\"orderId\":\"" + orderId + "\",\"productId\":\"" + productId + "\"}", "signed-" + orderId));
        }

        // Job 61: the HUD's gem button opens the gem tab on the packs the store lists, at their prices (reopened, a
        // pack with no bonus shows no bonus text); unpaid, the cheapest pack's purchase shows the store's refusal,
        // which closes with the purchase's dialog; paid, it reaches the server, which confirms its order, and the
        // confirmation tells the gems bought.
        [Fact]
        public void TheGemShopBuysAPackFromTheStoreOncePaid()
        {
            PlayerStart.Run(player =>
            {
                PressHUD("GemButton");
                Press(Shown<CurrencyShopView>(), "CloseButton");
                PressHUD("GemButton");
                CurrencyShopItemView handful = Shown<CurrencyShopView>().GetComponentsInChildren<CurrencyShopItemView>()
                    .Single(cell => Text(cell, "_nameText") == "Handful of gems");
                Assert.False(handful.GetComponentsInChildren<FontController>(true).Single(text => text.name == "_bonusAmountText").gameObject.activeInHierarchy);
                CurrencyShopItemView pack = Shown<CurrencyShopView>().GetComponentsInChildren<CurrencyShopItemView>()[0];
                Assert.Equal("$0.99", Text(pack, "_costText"));
                string[] shown = ShownDialogs();
                Press(pack, "BuyButton");
                MessageView refusal = Shown<MessageView>();
                Assert.Equal("No payment can be made here", Text(refusal, "_messageText"));
                Press(refusal, "_positiveButton");
                Assert.Equal(shown, ShownDialogs());
                Assert.Empty(player.Server.ReceivedRequests.OfType<GooglePlayTransactionMessage>());

                Pay("gems_100", "GPA.25-100");
                Press(pack, "BuyButton");

                Assert.Equal("signed-GPA.25-100", Received<GooglePlayTransactionMessage>(player).signature);
                EngineLoop.RunFrames(10, 0.1f);
                Assert.Equal("You bought 100 gems!", Text(Shown<CurrencyShopConfirmationView>(), "_itemPurchased"));
                Assert.DoesNotContain(GoogleIAB.getPurchases(), purchase => purchase.orderId == "GPA.25-100");
            });
        }

        // Job 62: the HUD's coin button opens the coin tab; its first package is paid in gems and queued as bought,
        // six times in a row, each with its confirmation; a seventh, short of gems, offers the store's gem packs,
        // and that dialog closes.
        [Fact]
        public void TheCoinShopBuysCoinsWithGems()
        {
            PlayerStart.Run(player =>
            {
                PressHUD("CoinButton");
                // The store's error is hidden, and its reload button with it.
                Assert.False(Shown<CurrencyShopView>().transform.Find("_errorView/ReloadButton").gameObject.activeInHierarchy);
                string[] shown = ShownDialogs();
                for (int purchase = 1; purchase <= 6; purchase++)
                {
                    Press(Shown<CurrencyShopView>().GetComponentsInChildren<CurrencyShopItemView>()[0], "BuyButton");
                    CurrencyShopConfirmationView confirmation = Shown<CurrencyShopConfirmationView>();
                    Assert.Equal("You bought 100 coins!", Text(confirmation, "_itemPurchased"));
                    Press(confirmation, "OkButton");
                    EngineLoop.RunFrames(20, 0.1f);
                }

                Received<BuyItemChangeEventMessage>(player, bought => player.Server.ReceivedChangeEvents.OfType<BuyItemChangeEventMessage>().Count() == 6);
                Assert.Equal(Enumerable.Repeat(25001, 6), player.Server.ReceivedChangeEvents.OfType<BuyItemChangeEventMessage>().Select(bought => bought.itemId));
                Assert.Equal(0, UserInfo.Instance.FavorAmount);
                Press(Shown<CurrencyShopView>().GetComponentsInChildren<CurrencyShopItemView>()[0], "BuyButton");
                NotEnoughCurrencyView upsell = Shown<NotEnoughCurrencyView>();
                Assert.Equal(new[] { "$0.99", "$4.99" }, upsell.GetComponentsInChildren<CurrencyShopItemView>().Select(pack => Text(pack, "_costText")));
                Press(upsell, "CloseButton");
                Assert.Equal(shown, ShownDialogs());
            }, content =>
            {
                // Gems for six packages.
                var user = content.Get<AppUserInfoMessage>("UserInfo");
                user._baseUserInfoMessage.favorAmount = 60;
                content.Set("UserInfo", user);
            });
        }

        // Job 65: a testing user's client reports its balances after the coin purchase, with the timed change events.
        [Fact]
        public void ATestingUsersClientReportsItsBalances()
        {
            PlayerStart.Run(player =>
            {
                PressHUD("CoinButton");
                Press(Shown<CurrencyShopView>().GetComponentsInChildren<CurrencyShopItemView>()[0], "BuyButton");

                SendClientCurrencyStateChangeEventMessage state = Received<SendClientCurrencyStateChangeEventMessage>(player,
                    sent => sent.legacyUserCurrencyState.data[(int)Currency.CurrencyType.Gems] == 40);
                Assert.Equal(2100, state.legacyUserCurrencyState.data[(int)Currency.CurrencyType.Coins]);
            }, content =>
            {
                var user = content.Get<AppUserInfoMessage>("UserInfo");
                user._baseUserInfoMessage.isTestingUser = true;
                content.Set("UserInfo", user);
            });
        }

        /// <summary>
        /// The seconds of a time shown as hours, minutes and seconds.
        /// </summary>
        static long Seconds(string shown)
        {
            return shown.Split(':').Aggregate(0L, (seconds, part) => seconds * 60 + long.Parse(part));
        }

        // Job 64: the gem tab's bundle pack cell, counting down the time left by the second, opens the pack; both show its
        // title, the pack the days left; unpaid, its purchase shows the store's refusal; paid, the purchase reaches the
        // server and the pack closes.
        [Fact]
        public void TheBundlePackIsBoughtFromTheStoreOncePaid()
        {
            PlayerStart.Run(player =>
            {
                PressHUD("GemButton");
                CurrencyShopBundlePackView cell = Shown<CurrencyShopView>().GetComponentInChildren<CurrencyShopBundlePackView>();
                long left = Seconds(Text(cell, "_bundlePackTimer"));
                System.Threading.Thread.Sleep(1100);
                EngineLoop.RunFrame(0.1f);
                Assert.InRange(Seconds(Text(cell, "_bundlePackTimer")), 1, left - 1);
                Press(cell, "BundlePackButton");
                BundlePackView pack = Shown<BundlePackView>();
                Assert.Equal(new[] { "Starter pack", "Starter pack" }, new[] { Text(cell, "_bundlePackTitle"), Text(pack, "_titleLabel") });
                Assert.Matches("^[1-9][0-9]* days$", Text(pack, "_timer"));
                Press(pack, "PurchaseButton");
                Press(Shown<MessageView>(), "_positiveButton");

                Pay("bundle_starter", "GPA.25-bundle");
                Press(pack, "PurchaseButton");

                Assert.Equal("GPA.25-bundle", Received<GooglePlayTransactionMessage>(player).id);
                EngineLoop.RunFrames(10, 0.1f);
                Assert.Null(Shown<BundlePackView>());
            });
        }

        // Job 75: the HUD's neighbour button shows that neighbours are coming soon; its close button closes it.
        [Fact]
        public void NeighboursAreComingSoon()
        {
            PlayerStart.Run(player =>
            {
                PressHUD("NeighborButton");
                Press(Shown<SocialComingSoonView>(), "CloseButton");

                Assert.Null(Shown<SocialComingSoonView>());
            });
        }

        // Job 76: the HUD's settings button opens the settings; the music and notifications toggles turned off
        // reach the server as the user's settings.
        [Fact]
        public void TheSettingsTurnMusicAndNotificationsOff()
        {
            PlayerStart.Run(player =>
            {
                PressHUD("SettingsButton");
                SettingsView settings = Shown<SettingsView>();
                Views.Click(settings.transform.Find("_musicSoundToggle").GetComponent<Toggle>());
                Views.Click(settings.transform.Find("_notificationsToggle").GetComponent<Toggle>());
                Press(settings, "CloseButton");

                Assert.False(Received<SoundSettingsChangeEventMessage>(player).settingsMessage.isMusicSoundEnabled);
                Assert.False(Received<NotificationSettingsChangeEventMessage>(player).settingsMessage.isAllLocalNotificationEnabled);
                Assert.Null(Shown<SettingsView>());
            });
        }

        // Job 76 for a user whose data holds no notification settings: the notifications toggle turned on reaches the
        // server.
        [Fact]
        public void TheSettingsTurnNotificationsOnForAUserWithNoNotificationSettings()
        {
            PlayerStart.Run(player =>
            {
                PressHUD("SettingsButton");
                SettingsView settings = Shown<SettingsView>();
                Views.Click(settings.transform.Find("_notificationsToggle").GetComponent<Toggle>());
                Press(settings, "CloseButton");

                Assert.True(Received<NotificationSettingsChangeEventMessage>(player).settingsMessage.isAllLocalNotificationEnabled);
            }, content =>
            {
                var user = content.Get<AppUserInfoMessage>("UserInfo");
                user.UserInfo.settings.notificationSettings = null;
                content.Set("UserInfo", user);
            });
        }

        // Job 77: at login the device's token reaches the server; the push notifications' prompt accepted asks the
        // device for it again, and it goes to the server again. (Nothing in the game presents the prompt: the test
        // does.)
        [Fact]
        public void TheDevicesTokenReachesTheServerAtLoginAndOnceNotificationsAreAllowed()
        {
            PlayerStart.Run(player =>
            {
                string token = Received<Core.API.SetDeviceTokenMessage>(player).deviceToken;
                Assert.False(string.IsNullOrEmpty(token));

                PreAuthorizationViewController.Present(new PreAuthorizationViewController(), ViewPresentation.Immediate);
                EngineLoop.RunFrames(10, 0.1f);
                Press(Shown<PreAuthorizationView>(), "AcceptButton");

                Received<Core.API.SetDeviceTokenMessage>(player, sent => player.Server.ReceivedRequests.OfType<Core.API.SetDeviceTokenMessage>().Count() == 2);
                Assert.Equal(new[] { token, token }, player.Server.ReceivedRequests.OfType<Core.API.SetDeviceTokenMessage>().Select(sent => sent.deviceToken));
                Assert.Null(Shown<PreAuthorizationView>());
            });
        }

        // Job 78: the player sent to the background with bread baking schedules its reminder and tells the server;
        // back, it cancels it and tells the server.
        [Fact]
        public void TheBackgroundSchedulesTheRemindersAndTheReturnCancelsThem()
        {
            PlayerStart.Run(player =>
            {
                EngineLoop.Pause(true);
                LocalNotificationsScheduledChangeEventMessage scheduled = Received<LocalNotificationsScheduledChangeEventMessage>(player);
                EngineLoop.Pause(false);
                LocalNotificationsCanceledChangeEventMessage canceled = Received<LocalNotificationsCanceledChangeEventMessage>(player);

                Assert.Equal(scheduled.notifications.data.Keys, canceled.notifications.data.Keys);
            }, content =>
            {
                // The bakery's first craft under way.
                var queues = content.Get<GlobalCraftQueue.UserGlobalCraftQueueDictionaryMessage>("UserGlobalCraftQueues");
                GlobalCraftQueue.UserGlobalCraftQueueMessage bakery = queues.data[1];
                bakery.queueCrafts.Add(new GlobalCraftQueue.UserGlobalCraftStateMessage(300));
                bakery.unlockedSlots = 1;
                bakery.startTime = TimeUtils.Now - 10;
                content.Set("UserGlobalCraftQueues", queues);
            });
        }

        // Job 85: the watch-to-earn spot tapped shows that watching ads is coming soon, and lets go of the
        // selection.
        [Fact]
        public void WatchingAdsToEarnIsComingSoon()
        {
            PlayerStart.Run(player =>
            {
                WatchToEarnComingSoonBehaviour spot = Object.FindObjectOfType<WatchToEarnComingSoonBehaviour>();
                Touches.Tap(spot.gameObject);
                EngineLoop.RunFrames(10, 0.1f);

                Assert.NotNull(Shown<ReusableDialog>());
                Assert.False(InputHandling.SelectionManager.Instance.IsSelected(spot.gameObject));
            });
        }

        // Job 70: the HUD's own Facebook connect button logs in to Facebook, which fails with no account: the
        // failure is shown with its text. With an account, the game's account is signed on with it at the server,
        // and the connect button gives way to the message center.
        [Fact]
        public void FacebooksLoginFailsWithoutAnAccountAndSignsOnWithOne()
        {
            PlayerStart.Run(player =>
            {
                Soomla.Profile.SoomlaProfile.SetAccount(null);
                GameObject connect = Shown<HUDView>().transform.Find("_socialConnectButton").gameObject;
                Assert.True(connect.activeSelf);
                PressHUD("_socialConnectButton");
                MessageView failure = Shown<MessageView>();
                Assert.Equal("Facebook could not be reached. Please try again later.", Text(failure, "_messageText"));
                Press(failure, "_positiveButton");
                Assert.False(Social.FacebookManager.Instance.IsConnected());

                Soomla.Profile.SoomlaProfile.SetAccount(new Soomla.Profile.UserProfile { Provider = Soomla.Profile.Provider.FACEBOOK,
                    ProfileId = "25001", OriginalJSON = "{\"id\":\"25001\"}" });
                try
                {
                    PressHUD("_socialConnectButton");
                    Assert.Equal("25001", Received<Core.SocialSignOn.SocialSignInMessage>(player).loginMessage.socialIds.data["facebook"]);
                    EngineLoop.RunFrames(10, 0.1f);
                    Assert.True(Social.FacebookManager.Instance.IsConnected());
                    Assert.False(connect.activeSelf);
                    Assert.True(Shown<HUDView>().transform.Find("_messageCenterButton").gameObject.activeSelf);
                }
                finally
                {
                    Soomla.Profile.SoomlaProfile.SetAccount(null);
                }
            });
        }

        /// <summary>
        /// The content's notices of type T alone.
        /// </summary>
        static void OnlyTheNotice<T>(TestContent content)
        {
            var notices = content.Get<DisplayNotice.DisplayNoticesMessage>("DisplayNotices");
            notices.displayNotices = notices.displayNotices.Where(notice => notice is T).ToList();
            content.Set("DisplayNotices", notices);
        }

        /// <summary>
        /// Runs frames until a view of type T is shown (the notices come after the login, one at a time).
        /// </summary>
        static T Presented<T>() where T : Component
        {
            for (int frame = 0; frame < 300 && Shown<T>() == null; frame++)
            {
                EngineLoop.RunFrame(0.1f);
            }
            return Shown<T>();
        }

        // Job 66: the daily bonus shown at login with its days, collected, flies its coins to the HUD's balance and
        // closes; the back key then asks whether to close the game.
        [Fact]
        public void TheDailyBonusIsCollected()
        {
            PlayerStart.Run(player =>
            {
                DailyBonus.DailyBonusNoticeView bonus = Presented<DailyBonus.DailyBonusNoticeView>();
                Assert.Equal("Day 7", Text(bonus, "Day6"));
                Assert.Equal(1900, DisplayValueManager.GetDisplayValue<int>(DisplayValueManager.kCashKey));
                Press(bonus, "CollectButton");
                EngineLoop.RunFrames(30, 0.1f);

                Assert.Equal(2000, DisplayValueManager.GetDisplayValue<int>(DisplayValueManager.kCashKey));
                Assert.Null(Shown<DailyBonus.DailyBonusNoticeView>());
                EngineInput.KeyDown(KeyCode.Escape);
                EngineLoop.RunFrames(10, 0.1f);
                MessageView quit = Shown<MessageView>();
                Assert.Equal("Do you want to close the game?", Text(quit, "_messageText"));
                Press(quit, "_closeButton");
            }, OnlyTheNotice<DisplayNotice.DailyBonusNoticeMessage>);
        }

        // Job 67: the gift shown at login, collected, reaches the server and flies its tickets to the HUD's balance.
        [Fact]
        public void TheGiftIsCollected()
        {
            PlayerStart.Run(player =>
            {
                Press(Presented<Game.DisplayNotice.AppDynamicSingleGiftNoticeView>(), "ActionButton");

                Assert.Equal(25001, Received<DynamicNoticeGiftChangeEventMessage>(player).giftId);
                Assert.Null(Shown<Game.DisplayNotice.AppDynamicSingleGiftNoticeView>());
                Assert.Equal(250, DisplayValueManager.GetDisplayValue<int>(AppDisplayValueManager.kBoardwalkTicketsKey));
            }, OnlyTheNotice<Game.DisplayNotice.AppDynamicSingleGiftNoticeMessage>);
        }

        // A basic notice's timer counts down the time left until the notice's end. No notice of the content is one.
        [Fact]
        public void TheBasicNoticesTimerShowsTheTimeLeftUntilItsEnd()
        {
            var view = new GameObject("BasicNoticeDialog").AddComponent<Game.DisplayNotice.AppDynamicBasicNoticeView>();
            var timer = new GameObject("_timer", typeof(FontController)).AddComponent<CountdownLabel>();
            typeof(Game.DisplayNotice.AppDynamicBasicNoticeView).GetField("_timer", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(view, timer);

            view.Configure(new Game.DisplayNotice.AppDynamicBasicNoticeViewConfig { message = new Game.DisplayNotice.AppDynamicBasicNoticeMessage { endTime = (int)TimeUtils.Now + 3600 } });

            Assert.Contains(timer.GetComponent<FontController>().text, new[] { "01:00:00", "00:59:59" });
            Object.Destroy(view.gameObject);
            Object.Destroy(timer.gameObject);
        }

        // Job 68: the announcement shown at login with the content's text closes by its button; the mandatory
        // notice then shown opens the game's page by its button and stays.
        [Fact]
        public void TheAnnouncementClosesAndTheMandatoryNoticeOpensItsPage()
        {
            PlayerStart.Run(player =>
            {
                DisplayNotice.UI.AnnouncementNoticeView announcement = Presented<DisplayNotice.UI.AnnouncementNoticeView>();
                Assert.Equal("The harbour district opens soon.", announcement.transform.Find("_bodyLabel").GetComponent<FontController>().text);
                Press(announcement, "MainActionButton");
                DisplayNotice.UI.MandatoryNoticeView mandatory = Presented<DisplayNotice.UI.MandatoryNoticeView>();
                var opened = new System.Collections.Generic.List<string>();
                Application.LogCallback log = (text, stack, type) => { if (text.StartsWith("OpenURL: ")) opened.Add(text.Substring(9)); };
                Application.logMessageReceived += log;
                Press(mandatory, "mainButton");
                Application.logMessageReceived -= log;

                Assert.Equal(new[] { "market://details" }, opened);
                Assert.NotNull(Shown<DisplayNotice.UI.MandatoryNoticeView>());
                Press(mandatory, "exitButton");
            }, content =>
            {
                var notices = content.Get<DisplayNotice.DisplayNoticesMessage>("DisplayNotices");
                notices.displayNotices = notices.displayNotices.Where(notice => notice is DisplayNotice.AnnouncementNoticeMessage || notice is DisplayNotice.MandatoryNoticeMessage).ToList();
                content.Set("DisplayNotices", notices);
            });
        }

        // Job 69: the rate request shown at login, declined, reaches the server and the customer service's notice
        // follows.
        [Fact]
        public void TheRateRequestIsDeclined()
        {
            PlayerStart.Run(player =>
            {
                Press(Presented<DisplayNotice.UI.RateThisGameNoticeView>(), "DeclineButton");

                Assert.NotNull(Received<DisplayNotice.RateThisGameDeclinedChangeEventMessage>(player));
                Assert.Null(Shown<DisplayNotice.UI.RateThisGameNoticeView>());
                Press(Shown<CustomerServiceInfoView>(), "CloseButton");
            }, OnlyTheNotice<DisplayNotice.RateThisGameNoticeMessage>);
        }

        // Jobs 74, 72, 71 and 73: logged in to Facebook, whose contacts are the content's friends who play and one who
        // can be invited, the HUD's message center asks the server for the news, which list the content's request and
        // gift; the request accepted, then the gift accepted and sent back, reach the server; the invitation of
        // friends follows, all selected, and its button sends the request to the friends who play. The message center
        // opened again asks for the news, which list neither: the invitation follows at once.
        [Fact]
        public void TheSocialDialogAcceptsTheNewsAndSendsRequestsToFriends()
        {
            PlayerStart.Run(player =>
            {
                Soomla.Profile.SoomlaProfile.SetAccount(new Soomla.Profile.UserProfile { Provider = Soomla.Profile.Provider.FACEBOOK,
                    ProfileId = "25001", OriginalJSON = "{\"id\":\"25001\"}" });
                Soomla.Profile.SoomlaProfile.SetContacts(
                    new System.Collections.Generic.List<Soomla.Profile.UserProfile> { new Soomla.Profile.UserProfile { ProfileId = "11", Username = "Ann" },
                        new Soomla.Profile.UserProfile { ProfileId = "12", Username = "Ben" } },
                    new System.Collections.Generic.List<Soomla.Profile.UserProfile> { new Soomla.Profile.UserProfile { ProfileId = "99", Username = "Bo" } });
                try
                {
                    PressHUD("_socialConnectButton");
                    Assert.NotNull(Received<Core.API.FacebookUpdateGameFriendsMessage>(player));
                    Press(Presented<MessageView>(), "_positiveButton");
                    PressHUD("_messageCenterButton");
                    Assert.NotNull(Received<Core.API.GetNewsMessage>(player));

                    // Each section opens with all its rows selected.
                    Press(Presented<Social.SocialView>(), "_executeButton");
                    Assert.Equal(new[] { "r1" }, Received<Social.ChangeEvents.AcceptRequestChangeEventMessage>(player).requestIds);
                    Press(Presented<Social.SocialView>(), "_executeButton");
                    Assert.Equal(new[] { "g1" }, Received<Social.ChangeEvents.CollectAndResendGiftChangeEventMessage>(player).giftIds);

                    NeighborAddFriendsView invite = Presented<NeighborAddFriendsView>();
                    Assert.Equal(3, invite.GetComponentsInChildren<NeighborAddFacebookFriendItemView>().Length);
                    Press(invite, "ActionButton");
                    Assert.Equal(new[] { "p11", "p12" }, Received<Social.ChangeEvents.SendRequestChangeEventMessage>(player).toProfileIds);
                    Press(invite, "CloseButton");

                    var asked = Received<Core.API.GetNewsMessage>(player);
                    PressHUD("_messageCenterButton");
                    Assert.NotNull(Received<Core.API.GetNewsMessage>(player, news => news != asked));
                    NeighborAddFriendsView again = Presented<NeighborAddFriendsView>();
                    Assert.Null(Shown<Social.SocialView>());
                    Press(again, "CloseButton");
                }
                finally
                {
                    Soomla.Profile.SoomlaProfile.SetAccount(null);
                    Soomla.Profile.SoomlaProfile.SetContacts(null, null);
                }
            });
        }
    }
}
