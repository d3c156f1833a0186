using Belsavel.ErrorHandling;

namespace Belsavel.Crafting
{
    /// <summary>
    /// Failures are reported through ErrorCode from IErrorTracker, where 0 means no error.
    /// </summary>
    public interface IHarvestCraftModel : IErrorTracker
    {
        /// <summary>
        /// Make server call to finish a craft, and add item to inventory, including reward available for harvest.
        /// </summary>
        bool HarvestCraft();
    }
}
