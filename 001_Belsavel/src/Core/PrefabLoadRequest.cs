namespace Belsavel.Core
{
	/// <summary>
	/// Iprefab load request.
	/// </summary>
	public class PrefabLoadRequest : IPrefabLoadRequest
	{
		/// <summary>
		/// Cleared by Cancel; while set, this request stays tied to the loader's most recent load
		/// only.
		/// </summary>
		private PrefabLoader _prefabLoader;

		/// <summary>
		/// Initializes a new instance of the <see cref="PrefabLoadRequest"/> class.
		/// </summary>
		/// <param name="loader">Loader.</param>
		public PrefabLoadRequest(PrefabLoader loader)
		{
			_prefabLoader = loader;
        }

        #region IPrefabLoadRequest
        /// <summary>
        /// Cancel this instance.
        /// </summary>
        public void Cancel()
		{
			if (IsLoading())
			{
				_prefabLoader.CancelInstantiation();
            }

			// Remove the reference to the loader. After this point either some other PrefabLoader will be
			// executing this object request, or we are done with the loading.
			_prefabLoader = null;
		}

		/// <summary>
		/// Determines whether this instance is loading.
		/// </summary>
		public bool IsLoading()
		{
            // A request counts as loading only while it is still the loader's last request, so an
            // older request reports false once a newer load has started on the same loader.
            return (_prefabLoader != null && _prefabLoader.LastLoadRequest == this && _prefabLoader.IsLoading);
		}
		#endregion
	}
}
