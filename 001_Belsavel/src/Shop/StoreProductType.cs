/*
 * Store product categories; the values are explicit and not consecutive, and None is zero.
 */
namespace Belsavel.Shop
{
	public enum StoreProductType
	{
		None=0,
		Favor_IAPV1=1,
		Bundle=2,
		FavorPackage=10,
		CoinPackage=11,
		EnergyPackage=12,
		FoodPackage=13,
		Item=20
	}
}
