namespace Belsavel.Core
{
    /// <summary>
    /// Marks something that requirement matchers can check, such as an event that counts toward a
    /// quest task.
    /// </summary>
    public interface IMatchable
    {
    }
}
