using System.Collections.Generic;

namespace Belsavel.Rewards {
	public interface IRewardFactory {
		/// <summary>
		/// Makes a list of <c>IReward</c> from a descriptor.
		/// </summary>
		/// <returns>The rewards with descriptor.</returns>
		/// <param name="descriptor">Descriptor.</param>
		List<IReward> MakeRewardsWithDescriptor(IRewardDescriptor descriptor);
	}
}
