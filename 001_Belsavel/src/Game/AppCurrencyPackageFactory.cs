/*
 * Builds the shop's coin and favor package lists and filters them down to the packages offered as
 * an upsell for a needed amount. Coin packages come from the game context's coin package list, and
 * each is wrapped as a gem-priced coin upsell. Favor packages come from an asynchronous store
 * product request, keeping only favor products. Both lists go through the base class's upsell
 * filtering, which this class wraps so the callback never receives an empty list: when nothing
 * matches, the package with the largest reward is offered instead.
 */
using System;
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Items;
using Belsavel.Currency;
using Belsavel.Shop;
using Belsavel.UI;
using Belsavel.CurrencyShop;
using UnityEngine;

namespace Belsavel.Game
{
    public class AppCurrencyPackageFactory : CurrencyPackageFactory
    {
        public AppCurrencyPackageFactory()
        {

        }

        public override void GetCoinPackages(int amount, Action<List<ICurrencyShopItem>> callback)
        {
            List<ICurrencyShopItem> inItems = MakeCoinPackageList();
            GetUpsellPurchaseablesForPredicate(inItems.ToArray(), CreateStandardUpsellPredicate(amount, CurrencyType.COINS), callback);
        }

        public override void GetFavorPackages(int amount, Action<List<ICurrencyShopItem>> callback, Action errorCallback = null)
        {
            // The store list arrives asynchronously. The callback fires only from the success
            // path, and errorCallback is passed on for failures.
            StoreProductManager.Instance.RequestStoreProductList(productList =>
                                                                        {
                    List<ICurrencyShopItem> inItems = MakeFavorPackageList(productList);
                    GetUpsellPurchaseablesForPredicate(inItems.ToArray(), CreateStandardUpsellPredicate(amount, CurrencyType.GEMS), callback);

                }, errorCallback);
        }

        public override void GetUpsellPurchaseablesForPredicate(ICurrencyShopItem[] items, ICurrencyShopItemsPredicate filter, Action<List<ICurrencyShopItem>> callback)
        {
            Action<List<ICurrencyShopItem>> tempCallback = (inItems) => 
            {
                // Fallback for an empty filter result: scan the items for the largest
                // RewardAmount. The strict comparison keeps the first of equal rewards, so rewards
                // 100, 500, 500 select the first 500.
                if (inItems.Count <= 0)
                {
                	int nBiggest = 0;
                	ICurrencyShopItem itemSelection = null;
                
                	for (int i = 0; i < items.Length; i++)
                	{
                		if (items[i].RewardAmount > nBiggest)
                		{
                			nBiggest = items[i].RewardAmount;
                			itemSelection = items[i];
                		}
                	}
                
                    inItems = new List<ICurrencyShopItem>();
                    inItems.Add(itemSelection);
                }
                    
                callback(inItems);
            };

            base.GetUpsellPurchaseablesForPredicate(items, filter, tempCallback);
        }

        List<ICurrencyShopItem> MakeFavorPackageList(IStoreProduct[] storeProductList)
        {
            List<ICurrencyShopItem> inItems = new List<ICurrencyShopItem>();

            // Only products flagged as favor packages become shop items; the rest of the store
            // list is skipped.
            foreach (StoreProduct storeProduct in storeProductList)
            {
                if (!storeProduct.IsFavorPackage)
                {
                    continue;
                }

                FavorPackage package = new FavorPackage(storeProduct);
                inItems.Add(package);
            }  

            return inItems;
        }

        List<ICurrencyShopItem> MakeCoinPackageList()
        {
            List<ICurrencyShopItem> inItems = new List<ICurrencyShopItem>();
            
            // Each coin package becomes an AppCoinPackage, which supplies its reward, and is then
            // wrapped so it is sold for gems.
            foreach (AppCoinPackageMessage coinPackage in GameContextModel<CoinPackageDictionaryMessage, AppCoinPackageList>.Instance.CoinPackages)
            {
                AppCoinPackage package = new AppCoinPackage(coinPackage);
                AppCoinUpsellPackage upsellPackage = new AppCoinUpsellPackage(package);

                inItems.Add(upsellPackage);
            }
            
            return inItems;        
        }
    }
}
