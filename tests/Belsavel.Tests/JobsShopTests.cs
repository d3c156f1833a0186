/*
 * Drives the shop through models loaded into GameData and checks the results on the player's
 * balances, the change event queue, the views presented and the server's requests. Each test first
 * calls LoadShop. LoadShop loads the user, constants, coin packages, redemption schedule, items,
 * board and store product list, then installs a new currency package converter, factory and bundle
 * pack strategy. The tests then read UserInfo.Instance and GameData.ChangeEvents. The store test
 * goes through GoogleIAB and a GameServer that answers each request from a queue. The xUnit
 * collection keeps these tests from running in parallel with the other classes in it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Belsavel.BundlePacks;
using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.Core.API;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.GameContext;
using Belsavel.Core.Protobuf;
using Belsavel.Currency;
using Belsavel.CurrencyShop;
using Belsavel.Game;
using Belsavel.Game.Items;
using Belsavel.Items;
using Belsavel.Shop;
using Belsavel.UI;
using UnityEngine;
using Xunit;

namespace Belsavel.Tests
{
    /// <summary>
    /// Jobs 61-65: gems bought in the store, coins bought with gems, topping up when short, the
    /// bundle pack and the currency accounts. The store is the GoogleIAB stand-in: it lists and
    /// sells only what a test has set, and each test uses product ids of its own, since what the
    /// stand-in holds lasts for the whole run.
    /// </summary>
    [Collection("Unity engine")]
    public class JobsShopTests
    {
        /// <summary>
        /// Item ids of the two coin packages. LoadShop uses each id for both the package and its
        /// item, and the tests find the chest by its id.
        /// </summary>
        const int kBagOfCoinsItemId = 801;
        const int kChestOfCoinsItemId = 802;

        /// <summary>
        /// Both the base part and the cell board part carry the same id, the quantity is 1 and the
        /// reward is an empty message rather than null.
        /// </summary>
        static AppItemMessage Item(int id, string name)
        {
            var item = new AppItemMessage();
            item.baseItem = new ItemMessage();
            item.baseItem.itemId = id;
            item.baseItem.name = name;
            item.baseItem.quantity = 1;
            item.cellboardItem = new CellBoardItemMessage();
            item.cellboardItem.itemId = id;
            item.cellboardItem.rewardItem = new RewardItemMessage();
            return item;
        }

        /// <summary>
        /// _favorCost holds the package's price in gems.
        /// </summary>
        static AppCoinPackageMessage CoinPackage(int itemId, string name, int gems, double multiplier)
        {
            var package = new AppCoinPackageMessage();
            package._basePackage = new CoinPackageMessage();
            package._basePackage._itemId = itemId;
            package._basePackage._name = name;
            package._basePackage._favorCost = gems;
            package._multiplier = multiplier;
            return package;
        }

        /// <summary>
        /// Coins go into cash and gems into favorAmount, which the tests read back as
        /// UserInfo.Instance.Cash and FavorAmount. isTestingUser defaults to false, so the player
        /// is ordinary unless a test asks otherwise.
        /// </summary>
        static AppUserInfoMessage User(int level, int coins, int gems, bool isTestingUser = false)
        {
            AppUserInfoMessage user = GameData.User(1, level);
            user._baseUserInfoMessage.cash = coins;
            user._baseUserInfoMessage.favorAmount = gems;
            user._baseUserInfoMessage.isTestingUser = isTestingUser;
            return user;
        }

        static StoreProductMessage StoreProduct(string productId, StoreProductType type, int amount)
        {
            var product = new StoreProductMessage();
            product.productId = productId;
            // The type is stored as the enum's int value.
            product.productType = (int)type;
            product.amount = amount;
            return product;
        }

        /// <summary>
        /// The shop from level 3: a bag of coins for 10 gems and a chest for 30 gems at 1.2 times
        /// the rate, coins being worth 10 gems each from level 5 (5 below); the store products given.
        /// </summary>
        static void LoadShop(AppUserInfoMessage user, StoreProductMessage[] products, params (string, ProtobufMessage)[] models)
        {
            var constants = new AppConstantsMessage();
            // Level 3 is where the shop opens. The tests use level 2 to see only a message and
            // level 5 to reach the shop.
            constants.homeFavorButtonMinLevel = 3;
            var coinPackages = new CoinPackageDictionaryMessage();
            coinPackages.data[1] = CoinPackage(kBagOfCoinsItemId, "Bag of coins", 10, 1.0);
            coinPackages.data[2] = CoinPackage(kChestOfCoinsItemId, "Chest of coins", 30, 1.2);
            var redemption = new IntToIntDictionaryMessage();
            redemption.data[1] = 5;
            redemption.data[5] = 10;
            var items = new AppItemListMessage();
            items.values = new[] { Item(kBagOfCoinsItemId, "Bag of coins"), Item(kChestOfCoinsItemId, "Chest of coins") };
            var board = new BoardMessage();
            board.userItems = new UserItemDictionaryMessage();
            var storeProducts = new StoreProductListMessage();
            storeProducts.products = products;
            // The caller's extra models are appended after the fixed ones, so a test can add
            // models without changing this list.
            GameData.Load(new[] { ("UserInfo", (ProtobufMessage)user), ("AppConstants", constants), ("Items", items), ("Board", board),
                ("CoinPackages", coinPackages), ("CoinRedemptionSchedule", redemption), ("StoreProductList", storeProducts) }.Concat(models).ToArray());

            // As AppInit wires them when shared init finishes.
            CurrencyPackageConverterFactory.SetCurrencyPackageConverter(new AppCurrencyPackageConverter());
            // Each call installs new instances rather than reusing those of an earlier call.
            CurrencyPackageFactory.Instance = new AppCurrencyPackageFactory();
            BundlePacksManager.Instance.Initialize(new AppBundlePackStrategy());
        }

        /// <summary>
        /// What the store lists of the game's products, as the gem tab and the bundle pack ask for it.
        /// </summary>
        static IStoreProduct[] StoreProducts()
        {
            IStoreProduct[] listed = null;
            // The callback has to run before RequestStoreProductList returns. Otherwise this
            // returns null and Assert.Single in the caller fails.
            StoreProductManager.Instance.RequestStoreProductList(products => listed = products, null, false);
            return listed;
        }

        /// <summary>
        /// The server's answer to a store transaction: the order it processed.
        /// </summary>
        static ResponseMessage ServerProcessed(string orderId, string productId)
        {
            var processed = new StoreTransactionResponseMessage();
            // The answer lists exactly one processed order id with its product id.
            processed.processedIds = new List<string> { orderId };
            processed.processedProductIds = new List<string> { productId };
            return GameServer.Returning(processed);
        }

        static bool StoreHolds(string orderId)
        {
            // Matches on order id alone, so a purchase counts as held until the store stops
            // listing that order.
            return GoogleIAB.getPurchases().Exists(purchase => purchase.orderId == orderId);
        }

        [Fact]
        public void AStorePurchaseIsConsumedOnlyOnceTheServerListsItsOrder()
        {
            // Registers the SKU for gems_300, an id no other test uses.
            GoogleIAB.AddSkuInfo(new GoogleSkuInfo("gems_300", "Handful of gems", "300 gems", "$2.99", "USD", 2990000));
            LoadShop(User(5, 0, 0), new[] { StoreProduct("gems_300", StoreProductType.FavorPackage, 300) });
            // The single listed product is wrapped as a FavorPackage, the gem package the player
            // buys.
            var gems = new FavorPackage((StoreProduct)Assert.Single(StoreProducts()));
            var refused = new ResponseMessage();
            refused.callResult = new CallResultMessage();
            refused.callResult.errorMessage = new ErrorMessage("Server busy", 503);
            // Answers are dequeued in request order: a refusal, then a list naming another order,
            // then one naming GPA.300. A fourth request would throw, as Queue.Dequeue does on an
            // empty queue.
            var answers = new Queue<ResponseMessage>(new[] { refused, ServerProcessed("GPA.other", "gems_other"), ServerProcessed("GPA.300", "gems_300") });
            using (var server = new GameServer(request => answers.Dequeue()))
            {
                // Not paid for: the store refuses, and nothing is held or sent.
                string error = null;
                // With no purchase set in GoogleIAB, the failure arrives without any frame being
                // run. The final request count shows that nothing reached the server.
                gems.Purchase(success => { }, failure => error = failure, null);
                Assert.Equal("No payment can be made here", error);
                Assert.DoesNotContain(GoogleIAB.getPurchases(), purchase => purchase.productId == "gems_300");

                // Paid, and the server does not confirm it: the store keeps the purchase.
                GoogleIAB.SetPurchase(new GooglePurchase("gems_300", "GPA.300", "{}", "signed-300"));
                error = null;
                gems.Purchase(success => { }, failure => error = failure, null);
                // The server's answer is the refusal, and the failure only arrives once frames are
                // run.
                GameServer.RunFramesUntil(() => error != null);
                Assert.Equal("The purchase could not be confirmed", error);
                Assert.True(StoreHolds("GPA.300"));

                // Each time the product list loads, the purchase is sent again; the server processed
                // another order, then this one.
                var restored = new List<string>();
                CachedTransactionManager.TransactionRestoreDelegate onRestored = (productId, orderId) => restored.Add(orderId);
                // The event is reached through the type, so the handler is removed in finally to
                // keep it from firing in later tests.
                CachedTransactionManager.TransactionRestored += onRestored;
                try
                {
                    StoreProducts();
                    GameServer.RunFramesUntil(() => restored.Count == 1);
                    // The first resend gets the answer naming GPA.other, which is the order the
                    // event reports. GPA.300 is not in that answer, so the store still holds it.
                    Assert.Equal("GPA.other", restored[0]);
                    Assert.True(StoreHolds("GPA.300"));
                    StoreProducts();
                    // The second resend gets the answer naming GPA.300.
                    GameServer.RunFramesUntil(() => restored.Count == 2);
                }
                finally
                {
                    CachedTransactionManager.TransactionRestored -= onRestored;
                }

                // Three requests: the confirmation after payment and the two resends, each
                // carrying order id GPA.300.
                Assert.Equal(3, server.Requests.Count);
                Assert.All(server.Requests, request => Assert.Equal("GPA.300", Assert.IsType<GooglePlayTransactionMessage>(request).id));
            }
            // Checked after the server is disposed: the order named in the last answer is no
            // longer held.
            Assert.False(StoreHolds("GPA.300"));
        }

        [Fact]
        public void CoinsThePlayerCannotPayForInGemsOfferGemsAndTheShopOpensFromItsLevel()
        {
            // A level 5 player with 40 coins and 25 gems. The chest costs 30 gems, 5 more than the
            // player holds.
            LoadShop(User(5, 40, 25), new StoreProductMessage[0]);
            PresentedViews presented = PresentedViews.Listen();
            var chest = new AppCoinPackage(AppCoinPackageList.Instance.CoinPackages.First(package => package.BasePackage._itemId == kChestOfCoinsItemId));

            CurrencyShopViewController.Instance.OnPurchasePressed(chest, 1);

            // The shortfall leads to the not enough gems view, and nothing is spent or queued on
            // the way.
            Assert.IsType<NotEnoughGemsViewController>(presented.Last);
            Assert.Equal((25, 40), (UserInfo.Instance.FavorAmount, UserInfo.Instance.Cash));
            Assert.True(GameData.ChangeEvents.ChangeEvents.IsEmpty);

            // Reloaded at level 2, below the level 3 set in LoadShop, the HUD's coin shop call
            // shows a message instead of the shop.
            LoadShop(User(2, 40, 25), new StoreProductMessage[0]);
            presented = PresentedViews.Listen();
            new HUDViewController().OpenCoinShopDialog();
            Assert.IsType<MessageViewController>(presented.Last);
        }

        [Fact]
        public void ATopUpThePlayerCannotPayMovesNothingAndBelowTheShopsLevelOnlyAMessageShows()
        {
            LoadShop(User(5, 40, 29), new StoreProductMessage[0]);
            List<ICurrencyShopItem> offered = null;
            // The player must cover 110 coins while holding 40 coins and 29 gems.
            CurrencyPackageFactory.Instance.GetCoinPackages(110, packages => offered = packages);
            string error = null;
            // The first package offered costs more gems than the player holds, so its purchase
            // fails and no balance or event changes.
            offered[0].Purchase(success => { }, failure => error = failure, null);
            Assert.Equal("Can't afford purchase of coin package", error);
            Assert.Equal((29, 40), (UserInfo.Instance.FavorAmount, UserInfo.Instance.Cash));
            Assert.True(GameData.ChangeEvents.ChangeEvents.IsEmpty);

            // At level 2 the coin upsell also shows only a message.
            LoadShop(User(2, 40, 29), new StoreProductMessage[0]);
            PresentedViews presented = PresentedViews.Listen();
            AppUpsellManager.Instance.DisplayCoinUpsell(150, () => { });
            Assert.IsType<MessageViewController>(presented.Last);
        }

        [Fact]
        public void OtherPlayersClientsDoNotReportTheirBalances()
        {
            // User leaves isTestingUser false, so this is an ordinary player's client.
            LoadShop(User(5, 40, 30), new StoreProductMessage[0]);
            new GameObject("ClientCurrencyState").AddComponent<SendClientCurrencyState>();
            EngineLoop.RunFrame(0.1f);
            // Buys the first listed package. Both packages cost no more than the 30 gems held, and
            // the callbacks are ignored because only the queued events are checked.
            new AppCoinPackage(AppCoinPackageList.Instance.CoinPackages.First()).Purchase(success => { }, failure => { }, null);

            // Three frames of 10 s give the component 30 s to report, yet no queued event is a
            // currency state report.
            EngineLoop.RunFrames(3, 10f);

            Assert.Empty(GameData.ChangeEvents.ChangeEvents.OfType<SendClientCurrencyStateChangeEventMessage>());
        }

        [Fact]
        public void TheWalletSpendsOnlyWhatItHoldsAndNeverGoesBelowZero()
        {
            LoadShop(User(5, 40, 30), new StoreProductMessage[0]);
            // The wallet works on the player's 30 gems and 40 coins.
            ILegacyCurrencyManager wallet = LegacyCurrencyManagerFactory.GetCurrencyManager();

            // 31 gems is one more than the player holds, so the spend is refused.
            Assert.False(wallet.SpendCurrency(31, CurrencyType.Gems));
            // A negative amount fails the affordability check.
            Assert.False(wallet.CheckIfUserCanAfford(-1, CurrencyType.Gems));
            // 41 wanted minus 30 held leaves 11 missing.
            Assert.Equal(11, wallet.CurrencyMissing(41, CurrencyType.Gems));
            // Spending all 30 gems is allowed and leaves 0.
            Assert.True(wallet.SpendCurrency(30, CurrencyType.Gems));
            // Taking 50 coins from 40 stops at 0 rather than going to -10.
            wallet.AddCurrency(-50, CurrencyType.Coins);

            Assert.Equal((0, 0), (UserInfo.Instance.FavorAmount, UserInfo.Instance.Cash));
        }
    }
}
