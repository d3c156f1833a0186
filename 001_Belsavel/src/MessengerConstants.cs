/// <summary>
/// Holds the name of the messenger helper GameObject as a constant.
/// </summary>
public static class MessengerConstants
{
    public const string kMessengerGameObjectName = "MessengerHelper";
}
