namespace Belsavel.ErrorHandling
{
    /// <summary>
    /// Interface for classes that wish to return error codes to the ErrorHandler
    /// </summary>
    public interface IErrorTracker
    {
        /// <summary>
        /// Error code of this controller, if any. 0 for no error.
        /// </summary>
        int ErrorCode();
    }
}
