// Stands in for the stats overlay component of the StatsMonitoring package: it holds the settings
// the game gives it and draws nothing.
using UnityEngine;
using StatsMonitoring.Core;

namespace StatsMonitoring
{
	/// <summary>
	/// The stats overlay's settings: where it sits, how much it shows and whether it runs.
	/// </summary>
	public class StatsMonitor : MonoBehaviour
	{
		public Alignment Alignment { get; set; }
		public Style Style { get; set; }
		public Mode Mode { get; set; }
	}
}
