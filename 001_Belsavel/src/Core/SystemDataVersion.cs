namespace Belsavel.Core
{
    /// <summary>
    /// The version of the system data the client holds, as the game context reports it.
    /// </summary>
    public class SystemDataVersion : GameContextModel<string, SystemDataVersion>
    {
        /// <summary>
        /// Empty until the context has reported a version.
        /// </summary>
        public string SDV
        {
            get { return Data ?? string.Empty; }
        }
    }
}
