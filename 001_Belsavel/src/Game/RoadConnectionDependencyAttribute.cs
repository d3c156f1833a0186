/*
 * Attribute, applicable to any target, that carries a single bool which callers read back through
 * ConnectionDependency.
 */
using System;

namespace Belsavel.Game
{
	[AttributeUsage (AttributeTargets.All)]
	public class RoadConnectionDependencyAttribute : Attribute 
	{
		private bool _connectionDependency;

		public RoadConnectionDependencyAttribute (bool value)
		{
			_connectionDependency = value;
		}

		public bool ConnectionDependency
		{
			get 
			{ 
				return _connectionDependency; 
			}
		}
	}
}
