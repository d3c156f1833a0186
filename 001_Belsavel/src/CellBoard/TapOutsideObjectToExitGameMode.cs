namespace Belsavel.CellBoard
{
    /// <summary>
    /// The switch for leaving a game mode by tapping outside the object being edited. It is on
    /// unless a tutorial turns it off to hold the player in the mode.
    /// </summary>
    public static class TapOutsideObjectToExitGameMode
    {
        private static bool _isEnabled = true;

        public static bool IsEnabled
        {
            get { return _isEnabled; }
            set { _isEnabled = value; }
        }
    }
}
