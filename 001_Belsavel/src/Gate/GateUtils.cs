using System.Linq;
using Belsavel.Core;
using Belsavel.Currency;

namespace Belsavel.Gate
{
/// @class GateUtils
/// @brief The ways past a gate other than gems, read from the gate and the user's progress on it.
public static class GateUtils
{
    /// @brief A gate asks for nothing when it needs no gems, friends, time or currency.
    public static bool HasNoRequirements(IGate gate)
    {
        return gate.RequiredGems <= 0 && gate.RequiredFriends <= 0 && gate.MaturityTime <= 0 && !HasCurrencyCost(gate);
    }

    /// @brief Enough friends have been linked to the gate; a gate needing none is not passed this way.
    public static bool CanPassGateWithFriends(IGate gate)
    {
        IGateProgress gateProgress = GateProgressDictionaryFactory.GetGateProgressDictionary().LoadBySourceId(gate.SourceId);
        if (gate.RequiredFriends <= 0 || gateProgress == null || gateProgress.thirdPartyIds == null)
            return false;
        return gateProgress.thirdPartyIds.Count >= gate.RequiredFriends;
    }

    /// @brief The gate's maturity time has passed since the user reached it; an unreached gate
    /// or one without a maturity time is not passed this way.
    public static bool IsGateMature(IGate gate)
    {
        IGateProgress gateProgress = GateProgressDictionaryFactory.GetGateProgressDictionary().LoadBySourceId(gate.SourceId);
        if (gate.MaturityTime <= 0 || gateProgress == null || gateProgress.timeReached <= 0)
            return false;
        return TimeUtils.Now >= (long)gateProgress.timeReached + gate.MaturityTime;
    }

    /// @brief The user has every amount of a cost that requires all, or any one amount of one
    /// that does not.
    public static bool CanAffordCurrencyCost(IGate gate)
    {
        if (!HasCurrencyCost(gate))
            return false;
        ICurrencyCost cost = gate.CurrencyCost;
        ICurrencyManager currencyManager = CurrencyManagerFactory.GetCurrencyManager();
        if (cost.RequiresAll)
            return currencyManager.CheckIfUserCanAffordAll(cost);
        return cost.CurrencyAmounts.Any(amount => currencyManager.CheckIfUserCanAfford(cost, amount.CurrencyId));
    }

    private static bool HasCurrencyCost(IGate gate)
    {
        return gate.CurrencyCost != null && gate.CurrencyCost.CurrencyAmounts != null && gate.CurrencyCost.CurrencyAmounts.Length > 0;
    }
}
}
