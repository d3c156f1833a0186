/*
 * Sections of the social view: Requests, Gifts and Friends, numbered 0 to 2.
 */
namespace Belsavel.Social {
	public enum SocialSectionType {
		Requests,
		Gifts,
		Friends
	}
}
