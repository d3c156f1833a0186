namespace Belsavel.Social
{
    /// <summary>
    /// A Facebook user as the game shows them: a signed-in profile (FBUserProfile) or a friend
    /// who plays the game.
    /// </summary>
    public interface IFBUserProfile
    {
        string Fbuid { get; }
        string Fullname { get; }
        int Level { get; }
        string ProfileImageLink { get; }
    }
}
