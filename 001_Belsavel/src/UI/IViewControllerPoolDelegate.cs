namespace Belsavel.UI
{
    /// <summary>
    /// A delegate that provides the implementation details for the ViewController(T) pool.
    /// </summary>
    public interface IViewControllerPoolDelegate<T>
    {
        /// <summary>
        /// Controllers are made for each index from 0 to PoolCount minus 1, then configured.
        /// </summary>
        int PoolCount { get; }
		T MakePoolableViewController(int index);
        void ConfigurePoolableViewController(T viewController, int index);
    }
}
