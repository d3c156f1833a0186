/*
 * Spotlight view configured with a Texture; it can be presented and dismissed and reports whether
 * it is shown.
 */
using Belsavel.Core;
using UnityEngine;
namespace Belsavel.UI.Spotlight
{
	public interface ISpotlightViewController : IConfigurable<Texture>
	{
		bool IsViewShown { get; }
		void Present();
		void Dismiss();
	}
}
