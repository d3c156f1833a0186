/// <summary>
/// Values passed to the revenue collection view: revenue, number of mastered businesses, and the
/// view's controller.
/// </summary>
public struct RevenueCollectionViewConfig 
{
	public long Revenue;
	public int NumberOfMasteredBusinesses;
	public RevenueCollectionViewController Controller;
}
