using Belsavel.Currency;

namespace Belsavel.Game
{
    /// <summary>
    /// The game's currency converter: the shared prorated fertilize cost, linear or on the curve
    /// that the shared constants choose.
    /// </summary>
    public class AppCurrencyConverter : CurrencyConverter
    {
    }
}
