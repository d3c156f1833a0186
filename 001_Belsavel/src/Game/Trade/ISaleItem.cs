/*
 * Defines bit flags for a sale item and the sale item's read-only record, with setters for its
 * advertised, discarded and sold states.
 */
namespace Belsavel.Game.Trade
{
    public static class SaleItemFlags
    {
        /// <summary>
        /// Each value is a distinct power of two, so flags combine with | and test with &amp;: sold
        /// and advertised together is 1 | 4 = 5.
        /// </summary>
        public const int FLAG_SOLD      = 1;
        public const int FLAG_DISCARD   = 2;
        public const int FLAG_ADVERTISE = 4;
    }

    public interface ISaleItem
    {
        string ProfileId        { get; }
        string BuyerId          { get; }
        string BuyerName        { get; }
        string BuyerFbuid       { get; }
        string BuyerAvatar      { get; }
        int    ItemId           { get; }
        int    ItemQuantity     { get; }
        int    Price            { get; }
        long   StartTime        { get; }
        long   ScheduledSoldTime{ get; }
        int    SlotIndex        { get; }
        int    Flag             { get; }
        string Digest           { get; }
        string Thumbnail        { get; }

        bool   IsAdvertised     { get; }
        bool   IsDiscarded      { get; }
        bool   IsSold           { get; }

        void SetAdvertised();
        void SetDiscarded();
        void SetSold();

    }
}
