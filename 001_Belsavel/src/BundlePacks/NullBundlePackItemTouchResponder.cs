using UnityEngine;
using Belsavel.BundlePacks.UI;

namespace Belsavel.BundlePacks
{
	/// <summary>
	/// Used when the strategy gives no responder: a touched item does nothing.
	/// </summary>
	public class NullBundlePackItemTouchResponder : IBundlePackItemTouchResponder
	{
		public void OnBundlePackItemTouched(RectTransform sourceButtonTransform, IBundlePackItem bundlePackItem)
		{
		}
	}
}
