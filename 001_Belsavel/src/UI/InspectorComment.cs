using UnityEngine;

namespace Belsavel.UI
{
	/// <summary>
	/// A note the editor shows above the field.
	/// </summary>
	public class InspectorCommentAttribute : PropertyAttribute
	{
		public readonly string comment;
		public readonly bool isWarning;
		public readonly string url;

		public InspectorCommentAttribute(string comment, bool isWarning = false, string url = "")
		{
			this.comment = comment;
			this.isWarning = isWarning;
			this.url = url;
		}
	}
}
