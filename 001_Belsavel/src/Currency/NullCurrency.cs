/*
 * Stands in for a missing currency, with id 0, a fixed placeholder name and a fixed thumbnail key.
 */
namespace Belsavel.Currency
{
    public class NullCurrency : ICurrency
    {
        public int CurrencyId
        {
            get { return 0; }
        }
        
        public string Name
        {
            get { return "Empty Currency"; }
        }
        
        public string Thumbnail
        {
            get { return "doober_thumb_2301030"; }
        }        
    }
}
