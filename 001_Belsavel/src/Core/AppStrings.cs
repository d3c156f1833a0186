using Belsavel.Core.GameContext;

namespace Belsavel.Core
{
    /// <summary>
    /// The game's text, keyed, as the server sends it.
    /// </summary>
    public class AppStrings : GameContextModel<AppStringsMessage, AppStrings>
    {
        /// <summary>
        /// A key with no text gives the key itself, so missing text shows up on screen rather than
        /// as a blank. With arguments the text is a format string they are put into.
        /// </summary>
        public string StringForKey(string key, params object[] args)
        {
            string text;
            if (!HasData() || Data.data == null || !Data.data.TryGetValue(key, out text) || text == null)
            {
                return key;
            }
            if (args == null || args.Length == 0)
            {
                return text;
            }
            return string.Format(text, args);
        }
    }
}
