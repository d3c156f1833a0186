/*
 * Lets package types expose their concrete CoinPackageMessage through BasePackage.
 */
namespace Belsavel.CurrencyShop
{
    public interface ICoinPackageMessage
    {
        CoinPackageMessage BasePackage { get; }
    }
}
