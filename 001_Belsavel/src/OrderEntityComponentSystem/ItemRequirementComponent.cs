/*
 * Builds one ItemRequirement wrapper per requirement message when the component receives its data,
 * and exposes them through Requirements in the same order as the message list.
 */
using System.Collections.Generic;
using Belsavel.EntityComponentSystem;
using Belsavel.Core;

namespace Belsavel.OrderEntityComponentSystem
{
	public class ItemRequirementComponent : S8Component< ItemRequirementComponentMessage >
	{
		private List<ItemRequirement> _requirements = new List<ItemRequirement>();

		public List<ItemRequirement> Requirements
		{
			get { return _requirements; }
		}
		
		protected override void SetDataSource(ItemRequirementComponentMessage itemRequirementComponentMessage)
		{
			base.SetDataSource(itemRequirementComponentMessage);
			for ( int i = 0; i < DataSource.requirements.Count; ++i )
			{
				_requirements.Add( new ItemRequirement( DataSource.requirements[i] ) );
			}
		}
	}
}
