using System;

namespace Belsavel.CellBoard
{
	/// <summary>
	/// Marks a cell behaviour that stays on, or is left off, a cell while it is being built.
	/// Behaviours without it are left off while building.
	/// </summary>
	[AttributeUsage (AttributeTargets.Class)]
	public class ShouldAttachWhileBuildingAttribute : Attribute
	{
		private bool _shouldAttachWhileBuilding;

		public ShouldAttachWhileBuildingAttribute (bool value)
		{
			_shouldAttachWhileBuilding = value;
		}

		public bool ShouldAttachWhileBuilding
		{
			get
			{
				return _shouldAttachWhileBuilding;
			}
		}
	}
}
