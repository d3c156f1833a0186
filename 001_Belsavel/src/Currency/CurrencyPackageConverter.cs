using System.Collections.Generic;
using System.Linq;
using Belsavel.CurrencyShop;
using Belsavel.Items;
using Belsavel.UI;

namespace Belsavel.Currency
{
	/// <summary>
	/// The default converter. It covers a shortfall with the packages that grant the currency:
	/// the smallest package that covers what is still missing, else the largest, until nothing is
	/// missing. The packages come from PackagesForCurrency, which has none here, so the default
	/// converts nothing; a game's converter supplies its packages.
	/// </summary>
	public class CurrencyPackageConverter : ICurrencyPackageConverter
	{
		public CurrencyPackageConverter()
		{ }

		public int FavorCostForCurrency(int quantityNeeded, CurrencyType currencyType)
		{
			return PackagesCovering(quantityNeeded, currencyType).Sum(package => package.Price);
		}

		public int RewardAmountForCurrency(int quantityNeeded, CurrencyType currencyType)
		{
			return PackagesCovering(quantityNeeded, currencyType).Sum(package => package.RewardAmount);
		}

		/// <summary>
		/// One item for each package bought, so a package bought twice is listed twice.
		/// </summary>
		public IEnumerable<IItem> PurchaseListForCurrency(int quantityNeeded, CurrencyType currencyType)
		{
			return PackagesCovering(quantityNeeded, currencyType).Select(package => ItemFactory.LoadById<IItem>(package.ItemId)).ToList();
		}

		protected virtual IEnumerable<ICurrencyShopItem> PackagesForCurrency(CurrencyType currencyType)
		{
			return Enumerable.Empty<ICurrencyShopItem>();
		}

		/// <summary>
		/// With packages of 100, 500 and 1200, a shortfall of 300 takes the 500 package and one of
		/// 1500 takes 1200 and then 500. Nothing is taken for a shortfall of zero or less.
		/// </summary>
		private List<ICurrencyShopItem> PackagesCovering(int quantityNeeded, CurrencyType currencyType)
		{
			List<ICurrencyShopItem> packages = PackagesForCurrency(currencyType).Where(package => package.RewardAmount > 0).OrderBy(package => package.RewardAmount).ToList();
			List<ICurrencyShopItem> chosen = new List<ICurrencyShopItem>();

			int missing = quantityNeeded;
			while (missing > 0 && packages.Count > 0)
			{
				ICurrencyShopItem package = packages.FirstOrDefault(candidate => candidate.RewardAmount >= missing) ?? packages[packages.Count - 1];
				chosen.Add(package);
				missing -= package.RewardAmount;
			}

			return chosen;
		}
	}
}
