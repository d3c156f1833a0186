/*
 * Adapts a Soomla user profile to the game's profile interfaces by reading each value from the
 * wrapped object on every access, so nothing is cached and changes to that object show through.
 */
using Belsavel.Core;

namespace Belsavel.Social
{
	public class FBUserProfile : IFBUserProfile
	{
		private Soomla.Profile.UserProfile _soomlaProfile;

		public FBUserProfile(Soomla.Profile.UserProfile soomlaProfile)
		{
			this._soomlaProfile = soomlaProfile;
		}

		#region IFBUserProfile implementation
		/// <summary>
		/// Read from the wrapped profile's ProfileId.
		/// </summary>
		public string Fbuid 
		{
			get {
				return this._soomlaProfile.ProfileId;
			}
		}

		public string TokenForBusiness
		{
			get {
				return this._soomlaProfile.TokenForBusiness;
			}
		}
		#endregion

		#region IUserProfile implementation
		public string Username 
		{
			get {
				return _soomlaProfile.Username;
			}
		}

		public string FirstName 
		{
			get {
				return _soomlaProfile.FirstName;
			}
		}

		public string LastName
		{
			get {
				return _soomlaProfile.LastName;
			}
		}
		
		/// <summary>
		/// Built from Username, not from FirstName and LastName.
		/// </summary>
		public string Fullname
		{
			get {
				return this.Username; // Username == Fullname.
			}
		}
		
		public string PictureLink
		{
			get {
				return this._soomlaProfile.AvatarLink;
			}
		}

		public string Gender
		{
			get {
				return this._soomlaProfile.Gender;
			}
		}

		/// <summary>
		/// Always 1, since no level data is read from the wrapped profile.
		/// </summary>
		public int Level
		{
			get {
				return 1;
			}
		}
		
		/// <summary>
		/// Serializes the wrapped profile again on each read.
		/// </summary>
		public string ToJson
		{
			get {
				return this._soomlaProfile.toJSONObject().ToString();
			}
		}
		#endregion

		#region IProfileImageLink implementation
		/// <summary>
		/// Same avatar link as PictureLink, exposed for the image-link interface.
		/// </summary>
		public string ProfileImageLink 
		{
			get 
			{
				return this._soomlaProfile.AvatarLink;
			}
		}
		#endregion
	}
}
