using System;

namespace Belsavel.Core
{
	/// <summary>
	/// Marks an openable class.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class OpenableClassAttribute : Attribute
	{
		#region Methods

		public OpenableClassAttribute()
		{
		}
		
		#endregion
	}

	/// <summary>
	/// Marks an Openable method you can call via code.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method)]
	public class OpenableMethodAttribute : Attribute
	{
		#region Methods
		
		public OpenableMethodAttribute()
		{
		}
		
		#endregion
	}
}
