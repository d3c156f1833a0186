namespace Belsavel.Core
{
    /// <summary>
    /// Generic interface for passing a hook into a Retrieve method
    /// </summary>
    public interface IHook<TObject, TProperty>
    {
        /// <summary>
        /// Returns the value computed from baseValue for the target, so hooks can be chained.
        /// </summary>
        TProperty GetValue(TObject target, TProperty baseValue);
    }
}
