namespace Belsavel.UI
{
    /// <summary>
    /// An interface that provides access to information about a dialog.
    ///
    /// <para>
    /// When processing presentation actions, UIManager needs to know the state of a presented dialog
    /// that is already on the screen in order for it to know whether it needs to dismiss
    /// that view first.</para>
    /// </summary>
    public interface IDialog
    {
        /// <summary>
        /// Returns the view state of the dialog. Useful when popping off a view from
        /// the <c>PresentationAction</c> queue so it doesn't get dismissed prematurely.
        /// </summary>
        /// <returns>The current view state of the dialog.</returns>
        ViewShowHideHelper.ViewState DialogViewState();
    }
}
