/*
 * Lets each notice type name, as a string, its view controller class.
 */
namespace Belsavel.DisplayNotice
{
    public interface INoticeMessage
    {
        string ControllerNamespaceAndClassName { get; }
    }
}
