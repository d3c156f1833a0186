namespace Belsavel.Market
{
    /// <summary>
    /// A category slot as the category slot lists hold it: the plain CategorySlotMessage, whichever
    /// message carries it.
    /// </summary>
    public interface ICategorySlotMessage
    {
        CategorySlotMessage BaseCategorySlot { get; }
    }
}
