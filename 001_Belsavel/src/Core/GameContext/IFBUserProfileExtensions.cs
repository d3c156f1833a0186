/*
 * Builds a profile picture link. Profiles whose Fbuid parses as a number get a square Graph
 * picture URL, and all others keep their stored image link.
 */
namespace Belsavel.Core.GameContext {
	public static class IFBUserProfileExtensions
	{
		public static string GetPictureLink( this Belsavel.Social.IFBUserProfile userProfile)
		{
			if ( IsInGameFriend( userProfile ))
			{
				return Belsavel.Social.FacebookHelper.Instance.GraphProfilePictureUrlForFbuid( userProfile.Fbuid, Belsavel.Social.FacebookImageSizeConstants.kFacebookImageSizeSquare, true );
			}
			else
			{
				return userProfile.ProfileImageLink;
			}
		}
		
		public static bool IsInGameFriend( this Belsavel.Social.IFBUserProfile userProfile)
		{
			long dummyFbuid;
			
			// The parsed value is thrown away. Only whether the truncated Fbuid parses as a long
			// decides the result.
			return long.TryParse( userProfile.Fbuid.Truncate( 16 ), out dummyFbuid );
		}
	}
}
