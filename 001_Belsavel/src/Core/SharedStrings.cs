namespace Belsavel.Core
{
    /// <summary>
    /// Text shared by every game, read from the server's strings.
    /// </summary>
    public static class SharedStrings
    {
        public const string kNoCostKey = "SHARED:NO_COST";

        /// <summary>
        /// Shown in place of an amount that costs nothing.
        /// </summary>
        public static string NoCost
        {
            get { return AppStrings.Instance.StringForKey(kNoCostKey); }
        }
    }
}
