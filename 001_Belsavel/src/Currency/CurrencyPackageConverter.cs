using Belsavel.Items;
using Belsavel.UI;

namespace Belsavel.Currency
{
	/// <summary>
	/// Carries no members of its own and is the default converter.
	/// </summary>
	public class CurrencyPackageConverter : ICurrencyPackageConverter
	{
		public CurrencyPackageConverter()
		{ }
	}
}
