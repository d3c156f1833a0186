/*
 * Declares an empty interface that EntityMessage implements, adding no members.
 */
namespace Belsavel.Items
{
    public interface IEntityMessage
    {
    }
}
