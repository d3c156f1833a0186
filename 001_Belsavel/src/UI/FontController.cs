using UnityEngine.UI;

namespace Belsavel.UI
{
	/// <summary>
	/// The game's text label.
	/// </summary>
	public class FontController : Text
	{
		/// <summary>
		/// A null string leaves the text as the prefab set it.
		/// </summary>
		public void SetTextIfStringNotNull(string value)
		{
			if(value != null)
			{
				text = value;
			}
		}
	}
}
