/*
 * Enums for the stats monitor: operating mode, render target, display style from minimal to full,
 * and the internal view kinds and invalidation flags.
 */
namespace StatsMonitoring
{
	internal enum InvalidationFlag : byte
	{
		Any,
		Text,
		Graph,
		Background,
		Scale
	}

	public enum Mode : byte
	{
		Active,
		Inactive,
		Passive
	}

	public enum RenderMode : byte
	{
		Overlay,
		Camera
	}

	public enum Style : byte
	{
		Minimal,
		StatsOnly,
		Standard,
		Full
	}

	internal enum ViewType : byte
	{
		Background,
		FPSView,
		StatsView,
		GraphView,
		SysInfoView
	}
}
