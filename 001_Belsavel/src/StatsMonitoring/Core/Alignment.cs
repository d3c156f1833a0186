/*
 * Six anchor positions, upper and lower, for stats monitoring views.
 */
namespace StatsMonitoring.Core
{
	public enum Alignment : byte
	{
		UpperLeft,
		UpperCenter,
		UpperRight,
		LowerRight,
		LowerCenter,
		LowerLeft
	}
}
