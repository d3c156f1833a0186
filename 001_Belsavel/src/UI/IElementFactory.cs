using UnityEngine;

namespace Belsavel.UI
{
	public interface IElementFactory
	{
		/// <summary>
		/// Write-only; the factory reads names and placeholders from it.
		/// </summary>
		ICollectionViewDataProvider DataProvider {set;}

		GameObject GetStandin(int index);
        /// <summary>
        /// Loading runs through a callback, so it may finish later.
        /// </summary>
        void LoadElement(string prefabName, OnLoadCallback callback);
    }
}
