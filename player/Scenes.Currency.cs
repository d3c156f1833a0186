using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Belsavel.Core;
using Belsavel.Core.API;
using Belsavel.Core.GameContext;
using Belsavel.Core.Protobuf;
using Belsavel.Game;
using Belsavel.Shop;
using Belsavel.UI;

namespace Belsavel.Player
{
    /// <summary>
    /// The currency part's views: the common message dialog and banner and the dialog offering currency when the
    /// player is short of it (which every part's jobs open), the currency shop, the notices, the social and
    /// settings dialogs.
    /// </summary>
    public static partial class Scenes
    {
        // The slots of the currency shop's tabs, as many as the content's coin packages and gem packs.
        const int kCoinShopSlots = 2;
        const int kGemShopSlots = 3;

        static partial void AddCurrencyHUD(HUDView hud)
        {
            // The HUD's currency, settings and social buttons; its own Facebook connect buttons (shown while Facebook
            // is supported and not connected) and message center (once connected).
            Button(hud, "GemButton", hud.OnGemButtonPressed);
            Button(hud, "CoinButton", hud.OnCoinButtonPressed);
            Button(hud, "SettingsButton", hud.OnSettingsButtonPressed);
            Button(hud, "_socialConnectButton", hud.OnFBButtonPressed);
            Button(hud, "_socialConnectButtonWithReward", hud.OnFBButtonPressed);
            Button(hud, "_messageCenterButton", hud.OnSocialGiftButtonPressed);
            Button(hud, "SocialGiftButton", hud.OnSocialGiftButtonPressed);
            Button(hud, "NeighborButton", hud.OnNeighborButtonPressed);
        }

        static partial void RegisterCurrency()
        {
            ListTheStoresProducts();
            Prefab("MessageDialog", MessageDialog);
            Prefab("MessageSlider", MessageSlider);
            Prefab("NotEnoughCurrencyDialog", NotEnoughCurrencyDialog);
            Prefab("CurrencyNeededDialog", CurrencyNeededDialog);
            // The packs the short-of-currency dialog offers.
            Prefab("CurrencyShopGemCell", () => CurrencyShopCell("CurrencyShopGemCell"));
            Prefab("CurrencyShopCoinCell", () => CurrencyShopCell("CurrencyShopCoinCell"));
            Prefab("ProcessingViewDialog", ProcessingViewDialog);
            Prefab("TouchEatingView", TouchEatingView);
            // The rewards flying to the HUD's balances (the daily bonus's, a gift's, an order's) and from the currency
            // shop's packs.
            Prefab("HUDFlyingObject", () => FlyingReward("HUDFlyingObject"));
            Prefab("CurrencyShopFlyingReward", () => FlyingReward("CurrencyShopFlyingReward"));

            // The currency shop, its cells (the last of a tab is its special cell, or the bundle pack's) and the
            // purchase's confirmation; the bundle pack with a cell for each of its items.
            Prefab("CurrencyShopDialog", CurrencyShopDialog);
            Prefab("CurrencyShopGemSpecialCell", () => CurrencyShopCell("CurrencyShopGemSpecialCell"));
            Prefab("CurrencyShopCoinSpecialCell", () => CurrencyShopCell("CurrencyShopCoinSpecialCell"));
            Prefab("CurrencyShopBundlePackCell", CurrencyShopBundlePackCell);
            Prefab("CurrencyShopConfirmationDialog", CurrencyShopConfirmationDialog);
            Prefab("BundlePackDialog", BundlePackDialog);
            Prefab("BundlePackItem", () => BundlePackItemCell("BundlePackItem"));
            Prefab("BundlePackFeaturedItem", () => BundlePackItemCell("BundlePackFeaturedItem"));

            // The settings (with their debug part, Scenes.Core), the push notifications' prompts, Facebook's login and
            // what is coming soon.
            Prefab("SettingsDialog", () =>
            {
                GameObject settings = SettingsDialog();
                AddSettingsDebugPart(settings);
                return settings;
            });
            Prefab("CustomerServiceInfoDialog", () => ClosableDialog<CustomerServiceInfoView>("CustomerServiceInfoDialog", view => view.OnClosePressed));
            Prefab("SocialComingSoonDialog", () => ClosableDialog<SocialComingSoonView>("SocialComingSoonDialog", view => view.OnClosePressed));
            Prefab("FBLoginDialog", FBLoginDialog);
            Prefab("PreAuthorizationDialog", PreAuthorizationDialog);
            Prefab("PreAuthorizationSettingDialog", PreAuthorizationSettingDialog);
            Prefab("WatchToEarnComingSoonDialog", WatchToEarnComingSoonDialog);
            // The promotions menu, which the performance tests open (no art).
            Prefab("S8NetworkDialog", () => ClosableDialog<PromotionAdMenuView>("S8NetworkDialog", view => view.OnClosePressed));

            // The social dialog with a cell for each request and gift it lists, the invitation of friends and the
            // neighbours.
            Prefab("SocialDialog", SocialDialog);
            Prefab("SocialCurrencyRequestCell", () => SocialCell<Social.SocialCurrencyRequestItemView>("SocialCurrencyRequestCell"));
            Prefab("SocialCurrencyGiftCell", () => SocialCell<Social.SocialCurrencyGiftItemView>("SocialCurrencyGiftCell"));
            Prefab("NeighborAddDialog", NeighborAddDialog);
            Prefab("NeighborAddFacebookFriendCell", NeighborAddFacebookFriendCell);
            Prefab("NeighborSlider", NeighborSlider);

            // The notices the server sends.
            Prefab("DailyBonusNoticeDialog", DailyBonusNoticeDialog);
            Prefab("GiftNoticeDialog", GiftNoticeDialog);
            Prefab("DynamicItemNoticeDialog", DynamicItemNoticeDialog);
            Prefab("AnnouncementNoticeDialog", AnnouncementNoticeDialog);
            Prefab("MandatoryNoticeDialog", MandatoryNoticeDialog);
            Prefab("RateThisGameDialog", RateThisGameDialog);
        }

        /// <summary>
        /// The store's listing of the game's products, as its console is set up for the game: the content's store
        /// products, each under its name at the price of its tier (tier n costs n dollars less a cent).
        /// </summary>
        static void ListTheStoresProducts()
        {
            var content = ProtobufMessage.Deserialize<ResponseMessage>(
                File.ReadAllBytes(Path.Combine(EngineResources.Folder, Player.kContentResource + ".bytes")));
            var products = (StoreProductListMessage)GameContextController.DeserializeProtobufMessages(content.modelKeys,
                content.modelValues)["StoreProductList"];
            foreach (StoreProductMessage product in products.products)
            {
                long priceMicros = product.priceTier * 1000000L - 10000L;
                GoogleIAB.AddSkuInfo(new GoogleSkuInfo(product.productId, product.displayName, product.displayName,
                    (priceMicros / 1000000m).ToString("$0.00", CultureInfo.InvariantCulture), "USD", priceMicros));
            }
        }

        static partial void AddCurrency()
        {
            // The spot on the board where ads would be watched to earn, which tells that this is coming soon.
            // It stands off the board, by its left edge, where a touch selects it.
            var watchToEarn = new GameObject("WatchToEarn");
            watchToEarn.layer = LayerMask.NameToLayer("OffboardItems");
            watchToEarn.transform.position = new Vector3(-2f, 0f, 4f);
            watchToEarn.AddComponent<BoxCollider>();
            watchToEarn.AddComponent<InputHandling.SelectableObject>();
            watchToEarn.AddComponent<WatchToEarnComingSoonBehaviour>();
        }

        /// <summary>
        /// The message dialog: header, message and button labels (no art); the positive and negative buttons
        /// confirm and close it, the close button closes it.
        /// </summary>
        static GameObject MessageDialog()
        {
            var view = View<MessageView>("MessageDialog", typeof(Dialog));
            var dialog = view.GetComponent<Dialog>();
            Button(view, "_positiveButton", view.ConfirmPositiveButtonPressed, dialog.Hide);
            Button(view, "_negativeButton", view.ConfirmNegativeButtonPressed, dialog.Hide);
            Button(view, "_closeButton", dialog.Hide);
            return view.gameObject;
        }

        /// <summary>
        /// The message banner: its label and image (no art), closed by its button or after a few seconds.
        /// </summary>
        static GameObject MessageSlider()
        {
            var view = View<MessageSliderView>("MessageSlider", typeof(ReusableView));
            SetField(view, "_dismissDelay", 3f);
            Button(view, "CloseButton", view.OnCloseClicked);
            return view.gameObject;
        }

        /// <summary>
        /// Short of coins or gems: the header and what is needed (no art), the container the offered packs go in,
        /// and the close button.
        /// </summary>
        static GameObject NotEnoughCurrencyDialog()
        {
            var view = View<NotEnoughCurrencyView>("NotEnoughCurrencyDialog", typeof(Dialog));
            Button(view, "CloseButton", view.OnClosePressed);
            return view.gameObject;
        }

        /// <summary>
        /// Short of a currency of a cost: the texts, the amount, the currency's and the item's pictures (no art), the
        /// button that goes where the currency is earned, and the close button.
        /// </summary>
        static GameObject CurrencyNeededDialog()
        {
            var view = View<CurrencyNeededView>("CurrencyNeededDialog", typeof(Dialog));
            Picture(view.GetComponentInChildren<UI3DImage>(true));
            Button(view, "ActionButton", view.OnGoToCurrenySourcePressed);
            Button(view, "CloseButton", view.GetComponent<Dialog>().Hide);
            return view.gameObject;
        }

        /// <summary>
        /// A pack of gems or coins offered in the shop or when short: its name, amount, bonus (its text in the bonus
        /// row, hidden with it) and price (no art), and its buy button.
        /// </summary>
        static GameObject CurrencyShopCell(string name)
        {
            var view = View<CurrencyShopItemView>(name);
            Under(view, "_bonusView", "_bonusAmountText");
            Button(view, "BuyButton", view.OnBuyButtonPressed);
            return view.gameObject;
        }

        /// <summary>
        /// The dialog over a purchase under way; it has nothing to press.
        /// </summary>
        static GameObject ProcessingViewDialog()
        {
            var root = new GameObject("ProcessingViewDialog", typeof(RectTransform));
            root.AddComponent<Dialog>();
            return root;
        }
    
        /// <summary>
        /// A reward flying to the HUD: its view makes its own image and tweens (no art).
        /// </summary>
        static GameObject FlyingReward(string name)
        {
            var root = new GameObject(name, typeof(RectTransform));
            root.AddComponent<ReusableView>();
            root.AddComponent<FlyingUIObjectView>();
            return root;
        }

        /// <summary>
        /// The blocker over the UI while a purchase's reward flies in; it has nothing to press.
        /// </summary>
        static GameObject TouchEatingView()
        {
            var root = new GameObject("TouchEatingView", typeof(RectTransform));
            root.AddComponent<ReusableView>();
            return root;
        }

        /// <summary>
        /// The currency shop: its coin and gem tabs, each with the slots its packs' cells go in, the error shown when
        /// the store lists nothing (with its reload button), the tab buttons and the close button.
        /// </summary>
        static GameObject CurrencyShopDialog()
        {
            var view = View<CurrencyShopView>("CurrencyShopDialog", typeof(Dialog));
            SetField(view, "_coinItemViews", CurrencyShopSlots(view.transform.Find("_coinShopView"), kCoinShopSlots));
            SetField(view, "_gemItemViews", CurrencyShopSlots(view.transform.Find("_gemShopView"), kGemShopSlots));
            Button(view, "CoinTabButton", view.ShowCoinShop);
            Button(view, "GemTabButton", view.ShowGemShop);
            Button(view, "ReloadButton", view.ReloadGemShop);
            Under(view, "_errorView", "ReloadButton");
            Button(view, "CloseButton", view.OnClosePressed);
            return view.gameObject;
        }

        static System.Collections.Generic.List<GameObject> CurrencyShopSlots(Transform tab, int count)
        {
            var slots = new System.Collections.Generic.List<GameObject>();
            for (int i = 0; i < count; i++)
            {
                var slot = new GameObject("Slot" + i, typeof(RectTransform));
                slot.transform.SetParent(tab, false);
                slots.Add(slot);
            }
            return slots;
        }

        /// <summary>
        /// The bundle pack's cell in the gem tab: its title, timer and discount (no art); pressed, it opens the pack.
        /// </summary>
        static GameObject CurrencyShopBundlePackCell()
        {
            var view = View<CurrencyShopBundlePackView>("CurrencyShopBundlePackCell");
            Button(view, "BundlePackButton", view.OnBundlePackButtonPressed);
            return view.gameObject;
        }

        /// <summary>
        /// The purchase's confirmation: what was bought (no art), closed by its button.
        /// </summary>
        static GameObject CurrencyShopConfirmationDialog()
        {
            var root = new GameObject("CurrencyShopConfirmationDialog", typeof(RectTransform));
            var dialog = root.AddComponent<Dialog>();
            SetChildFields(root.AddComponent<CurrencyShopConfirmationView>(), "_itemImage", "_itemPurchased");
            Button(dialog, "OkButton", dialog.Hide);
            return root;
        }

        /// <summary>
        /// The bundle pack: its title, prices, discount and timer (no art), the container its items' cells go in, the
        /// buy and close buttons.
        /// </summary>
        static GameObject BundlePackDialog()
        {
            var view = View<BundlePackView>("BundlePackDialog", typeof(Dialog));
            Button(view, "PurchaseButton", view.OnPurchasePressed);
            Button(view, "CloseButton", view.OnClosePressed);
            return view.gameObject;
        }

        /// <summary>
        /// An item of the bundle pack: its name and quantity (no art); pressed, it tells of the item.
        /// </summary>
        static GameObject BundlePackItemCell(string name)
        {
            var view = View<BundlePackItemView>(name);
            Button(view, "ItemButton", view.OnItemPressed);
            return view.gameObject;
        }
    
        /// <summary>
        /// The settings: the sound effects, music and notifications toggles, and the close button.
        /// </summary>
        static GameObject SettingsDialog()
        {
            var view = View<SettingsView>("SettingsDialog", typeof(Dialog));
            view.transform.Find("_effectsSoundToggle").GetComponent<Toggle>().onValueChanged.AddPersistentListener(view.OnEffectsSoundToggled);
            view.transform.Find("_musicSoundToggle").GetComponent<Toggle>().onValueChanged.AddPersistentListener(view.OnMusicSoundToggled);
            view.transform.Find("_notificationsToggle").GetComponent<Toggle>().onValueChanged.AddPersistentListener(view.OnNotificationsToggled);
            Button(view, "CloseButton", view.OnClosePressed);
            return view.gameObject;
        }

        /// <summary>
        /// A dialog whose view shows only text (no art) and has a close button.
        /// </summary>
        static GameObject ClosableDialog<T>(string name, System.Func<T, UnityAction> close) where T : MonoBehaviour
        {
            var view = View<T>(name, typeof(Dialog));
            Button(view, "CloseButton", close(view));
            return view.gameObject;
        }

        /// <summary>
        /// Facebook's login: the reward for connecting (its text in its view, no art), the login and close buttons.
        /// </summary>
        static GameObject FBLoginDialog()
        {
            var view = View<FBLoginView>("FBLoginDialog", typeof(Dialog));
            Under(view, "_rewardView", "_rewardText");
            Button(view, "LoginButton", view.OnLoginPressed);
            Button(view, "CloseButton", view.OnClosePressed);
            return view.gameObject;
        }

        /// <summary>
        /// The prompt before the device's own for push notifications: accept and close.
        /// </summary>
        static GameObject PreAuthorizationDialog()
        {
            var view = View<PreAuthorizationView>("PreAuthorizationDialog", typeof(Dialog));
            Button(view, "AcceptButton", view.AcceptNotifications);
            Button(view, "CloseButton", view.CloseNotifications);
            return view.gameObject;
        }

        /// <summary>
        /// Where to turn notifications on in the device's settings (no art), and its confirm button.
        /// </summary>
        static GameObject PreAuthorizationSettingDialog()
        {
            var view = View<PreAuthorizationSettingView>("PreAuthorizationSettingDialog", typeof(Dialog));
            Button(view, "ConfirmButton", view.OnConfirmTapped);
            return view.gameObject;
        }

        /// <summary>
        /// Watching ads to earn is coming soon: a reusable dialog closed by its button.
        /// </summary>
        static GameObject WatchToEarnComingSoonDialog()
        {
            var root = new GameObject("WatchToEarnComingSoonDialog", typeof(RectTransform));
            var dialog = root.AddComponent<ReusableDialog>();
            Button(dialog, "CloseButton", dialog.Hide);
            return root;
        }

        /// <summary>
        /// The daily bonus: a label, bonus and highlight for each day of the week, the bonus and its icon (no art),
        /// and the collect button.
        /// </summary>
        static GameObject DailyBonusNoticeDialog()
        {
            var view = View<DailyBonus.DailyBonusNoticeView>("DailyBonusNoticeDialog", typeof(Dialog));
            var days = new FontController[7];
            var bonuses = new FontController[7];
            var highlights = new GameObject[7];
            for (int i = 0; i < days.Length; i++)
            {
                days[i] = NoticeChild("Day" + i, view.transform).AddComponent<FontController>();
                bonuses[i] = NoticeChild("Bonus" + i, view.transform).AddComponent<FontController>();
                highlights[i] = NoticeChild("Highlight" + i, view.transform);
            }
            SetField(view, "_dayLabels", days);
            SetField(view, "_dayBonusLabels", bonuses);
            SetField(view, "_dayHighlights", highlights);
            Button(view, "CollectButton", view.OnCollectPressed);
            return view.gameObject;
        }

        static GameObject NoticeChild(string name, Transform parent)
        {
            var child = new GameObject(name, typeof(RectTransform));
            child.transform.SetParent(parent, false);
            return child;
        }

        /// <summary>
        /// A gift: its texts and the picture of the reward (the loader of its model and the images it is drawn to, no
        /// art), the collect and close buttons. The content's gift notice names this prefab.
        /// </summary>
        static GameObject GiftNoticeDialog()
        {
            var view = View<Game.DisplayNotice.AppDynamicSingleGiftNoticeView>("GiftNoticeDialog", typeof(Dialog));
            UI3DImage reward = view.GetComponentInChildren<UI3DImage>(true);
            SetField(reward, "_rawImage", NoticeChild("RawImage", reward.transform).AddComponent<RawImage>());
            SetField(reward, "_fallbackImage", NoticeChild("Image", reward.transform).AddComponent<Image>());
            SetField(reward, "_prefabLoader", NoticeChild("PrefabLoader", reward.transform).AddComponent<PrefabLoader>());
            Button(view, "ActionButton", view.OnActionButtonTriggered);
            Button(view, "CloseButton", view.OnCloseButtonTriggered);
            return view.gameObject;
        }

        /// <summary>
        /// An item's notice: its texts (no art) and its button.
        /// </summary>
        static GameObject DynamicItemNoticeDialog()
        {
            var view = View<DisplayNotice.UI.DynamicItemNoticeView>("DynamicItemNoticeDialog", typeof(Dialog));
            Button(view, "Button", view.ButtonPressed);
            return view.gameObject;
        }

        /// <summary>
        /// An announcement: its text (no art) and its button.
        /// </summary>
        static GameObject AnnouncementNoticeDialog()
        {
            var view = View<DisplayNotice.UI.AnnouncementNoticeView>("AnnouncementNoticeDialog", typeof(Dialog));
            Button(view, "MainActionButton", view.OnMainActionPressed);
            return view.gameObject;
        }

        /// <summary>
        /// A mandatory notice: its texts (no art), its button (with its text and image), which does the notice's
        /// action, and the exit button.
        /// </summary>
        static GameObject MandatoryNoticeDialog()
        {
            var view = View<DisplayNotice.UI.MandatoryNoticeView>("MandatoryNoticeDialog", typeof(Dialog));
            var dialog = view.GetComponent<Dialog>();
            Button(view, "mainButton", view.ButtonPressed);
            Under(view, "mainButton", "buttonText", "buttonImage");
            Button(view, "exitButton", dialog.Hide);
            return view.gameObject;
        }

        /// <summary>
        /// The rating request: its texts (no art), the rate and decline buttons.
        /// </summary>
        static GameObject RateThisGameDialog()
        {
            var view = View<DisplayNotice.UI.RateThisGameNoticeView>("RateThisGameDialog", typeof(Dialog));
            Button(view, "RateButton", view.Rate);
            Button(view, "DeclineButton", view.Decline);
            return view.gameObject;
        }
    
        /// <summary>
        /// The social dialog: the list of friends' requests or gifts, the label and button that accept the selected
        /// ones, the toggle that selects them all, and the close button.
        /// </summary>
        static GameObject SocialDialog()
        {
            var view = View<Social.SocialView>("SocialDialog", typeof(Dialog));
            view.transform.Find("_collectionView").gameObject.AddComponent<CollectionView>();
            Button(view, "_executeButton", view.OnExecuteButtonPressed);
            // On, as every row is when a section opens.
            Toggle selectAll = view.transform.Find("_selectAllToggle").GetComponent<Toggle>();
            selectAll.isOn = true;
            selectAll.onValueChanged.AddPersistentListener(view.OnToggle);
            Button(view, "CloseButton", view.OnClosePressed);
            return view.gameObject;
        }

        /// <summary>
        /// A friend's request or gift in the social dialog: the toggle that selects it, the friend's name and level
        /// (no art).
        /// </summary>
        static GameObject SocialCell<T>(string name) where T : MonoBehaviour
        {
            var cell = new GameObject(name, typeof(RectTransform));
            T view = cell.AddComponent<T>();
            SetChildFields(view, "_selection", "_friendImage", "_friendName", "_defaultFriendImage", "_senderLevel");
            var gift = view as Social.SocialCurrencyGiftItemView;
            if (gift != null)
            {
                SetChildFields(gift, "_giftImage", "_giftText");
                cell.transform.Find("_selection").GetComponent<Toggle>().onValueChanged.AddPersistentListener(gift.OnToggled);
            }
            else
            {
                var request = (Social.SocialCurrencyRequestItemView)(object)view;
                cell.transform.Find("_selection").GetComponent<Toggle>().onValueChanged.AddPersistentListener(request.OnToggled);
            }
            return cell;
        }

        /// <summary>
        /// The invitation of Facebook friends: the toggle that selects them all, the search field, the texts (no
        /// art), the list of friends, the view shown when they cannot be had, the invite and close buttons.
        /// </summary>
        static GameObject NeighborAddDialog()
        {
            var view = View<NeighborAddFriendsView>("NeighborAddDialog", typeof(Dialog));
            view.transform.Find("_collectionContainer").gameObject.AddComponent<CollectionView>();
            view.transform.Find("_selectAllToggle").GetComponent<Toggle>().onValueChanged.AddPersistentListener(view.OnToggle);
            Button(view, "ActionButton", view.OnActionButtonTapped);
            Button(view, "CloseButton", view.OnClosePressed);
            return view.gameObject;
        }

        /// <summary>
        /// A friend in the invitation of friends: the toggle that selects them, their name and level (in its
        /// container, no art).
        /// </summary>
        static GameObject NeighborAddFacebookFriendCell()
        {
            var view = View<NeighborAddFacebookFriendItemView>("NeighborAddFacebookFriendCell");
            Under(view, "_friendLevelContainer", "_friendLevel");
            view.transform.Find("_selection").GetComponent<Toggle>().onValueChanged.AddPersistentListener(view.OnToggled);
            return view.gameObject;
        }

        /// <summary>
        /// The neighbours: their list, the view shown when they cannot be had (no art), the add-friends and close
        /// buttons.
        /// </summary>
        static GameObject NeighborSlider()
        {
            var view = View<NeighborView>("NeighborSlider", typeof(ReusableView));
            Button(view, "AddFriendsButton", view.OnAddFriendsPressed);
            Button(view, "CloseButton", view.OnClosePressed);
            return view.gameObject;
        }
    }
}
