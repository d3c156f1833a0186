/*
 * Adds and removes spotlight objects, reports how many are current, exposes the spotlight view
 * controller, and updates the spotlight texture.
 */
using Belsavel.UI.Spotlight;
using UnityEngine;

namespace Belsavel.Spotlight
{
	public interface ISpotlightManager
	{
		ISpotlightViewController SpotlightViewController { get; }
		int CurrentSpotlightCount { get; }

		void AddSpotlight(ISpotlightObject spotlight);
		void RemoveSpotlight(ISpotlightObject spotlight);
		void UpdateSpotlightTexture();
	}
}
