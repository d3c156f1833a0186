namespace Belsavel.CurrencyShop
{
    public interface ICoinPackageMessage
    {
    }
}
