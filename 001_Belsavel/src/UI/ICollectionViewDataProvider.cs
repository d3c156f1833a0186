namespace Belsavel.UI
{
	public interface ICollectionViewDataProvider
	{
		int GetElementsCount();
		string GetElementName(int index);
		/// <summary>
		/// Name of the placeholder shown while the real element loads.
		/// </summary>
		string GetStandinName(int index);

		Size GetElementSize(int index);
		Size GetElementMinSize(int index);
		/// <summary>
		/// Flexible sizes are ints, following the layout group weights.
		/// </summary>
		int GetElementFlexibleWidth(int index);
		int GetElementFlexibleHeight(int index);
	}
}
