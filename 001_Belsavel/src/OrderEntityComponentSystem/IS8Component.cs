using System;
using Belsavel.Core;

namespace Belsavel.OrderEntityComponentSystem
{
	/// <summary>
	/// A component of an S8Entity: the entity configures it with itself, and the component takes
	/// its data source from the entity.
	/// </summary>
	public interface IS8Component : IConfigurable<Object>
	{
	}
}
