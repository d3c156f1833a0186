/*
 * Which part of a view needs refreshing: everything, style only, or layout only.
 */
namespace StatsMonitoring.Core
{
	public enum ViewInvalidationType : byte
	{
		All,
		Style,
		Layout
	}
}
