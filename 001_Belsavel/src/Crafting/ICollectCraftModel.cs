namespace Belsavel.Crafting
{
    /// <summary>
    /// Interface for classes making a call to action to a server to collect a craft (put it in inventory)
    /// </summary>
    public interface ICollectCraftModel
    {
        /// <summary>
        /// Make a server request to collect a craft
        /// </summary>
        bool CollectCraft();
    }
}
