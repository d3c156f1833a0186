/*
 * Tracks selected social ids; add and remove each return a bool.
 */
namespace Belsavel.Social
{
	public interface ISocialSelectionDelegate
	{
		bool AddSelectedSocialId(string socialId);
		bool RemoveSelectedSocialId(string socialId);
		bool IsSocialIdSelected(string socialId);
	}
}
