namespace Belsavel.Core.GameContext
{
    /// <summary>
    /// The "UserInfo" model as the game reads it: the plain UserInfoMessage, whichever message
    /// carries it.
    /// </summary>
    public interface IUserInfoMessage
    {
        UserInfoMessage UserInfo { get; }
    }
}
