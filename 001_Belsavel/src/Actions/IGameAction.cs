/*
 * Contract for a game action that can be executed, stopped and undone.
 */
namespace Belsavel.Actions
{
    public interface IGameAction
    {
        void Execute();
        void Stop();
        void Undo();
    }
}
