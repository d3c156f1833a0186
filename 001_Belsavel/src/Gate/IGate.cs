/*
 * Describes a gate's requirements: source id, gem and friend counts, maturity time and a currency
 * cost.
 */
using Belsavel.Currency;

namespace Belsavel.Gate
{
    public interface IGate
    {
        int SourceId { get; }
        int RequiredGems { get; }
        int RequiredFriends { get; }
        int MaturityTime { get; }
        ICurrencyCost CurrencyCost { get; }
    }
}
