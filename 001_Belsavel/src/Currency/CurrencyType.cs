namespace Belsavel.Currency
{
	/// <summary>
	/// The legacy currencies that LegacyCurrencyManager keeps. The game names each of them in
	/// several ways, so every name below is one of six values: coins (the soft currency, kept as
	/// UserInfo cash), gems (the premium currency, kept as UserInfo favor), food, bundle packs, the
	/// secondary cash of quest rewards, and no currency at all, which is also what a cost paid with
	/// stored items is. SendClientCurrencyState sends CASH and COIN as two keys, so CASH names the
	/// gems.
	/// </summary>
	public enum CurrencyType
	{
		CURRENCY_TYPE_INVALID = 0,
		None = CURRENCY_TYPE_INVALID,
		Item = CURRENCY_TYPE_INVALID,
		StoredItem = CURRENCY_TYPE_INVALID,

		Cash = 1,
		Coins = Cash,
		Coin = Cash,
		COINS = Cash,
		COIN = Cash,
		CURRENCY_TYPE_CASH = Cash,
		CURRENCY_TYPE_COINS = Cash,
		CurrencyTypeCash = Cash,
		TYPE_CASH = Cash,
		TYPE_MAIN = Cash,
		SOFT = Cash,

		Favor = 2,
		Gems = Favor,
		GEMS = Favor,
		Gold = Favor,
		FAVOR = Favor,
		CASH = Favor,
		CURRENCY_TYPE_FAVOR = Favor,
		CurrencyTypeFavor = Favor,
		HARD = Favor,
		PREMIUM = Favor,
		Premium = Favor,
		Blue = Favor,
		Credits = Favor,
		FERTILIZER = Favor,
		DEFAULT_CURRENCY = Favor,
		Type1 = Favor,

		CurrencyTypeFood = 3,

		Bundle = 4,

		CurrencyTypeCash2 = 5,
	}
}
