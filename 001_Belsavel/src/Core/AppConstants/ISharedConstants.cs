namespace Belsavel.Core.AppConstants
{
    /// <summary>
    /// The "AppConstants" model as the shared code reads it: the constants every app has.
    /// </summary>
    public interface ISharedConstants
    {
        SharedConstantsMessage SharedConstants { get; }
    }
}
