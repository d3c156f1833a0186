/*
 * Defines a GameMode that has no behaviour of its own.
 */
namespace Belsavel.GameModes {
public class NullGameMode : GameMode
{
    #region Constructor

    public NullGameMode()
    { }
    #endregion
}
}
