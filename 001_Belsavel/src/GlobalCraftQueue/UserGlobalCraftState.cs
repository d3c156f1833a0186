namespace Belsavel.GlobalCraftQueue
{
    /// <summary>
    /// The state a queued craft's message stores in its _state field; a craft just enqueued holds
    /// 0, neither completed nor fertilized.
    /// </summary>
    public enum UserGlobalCraftState
    {
        Completed = 1,
        Fertilized = 2
    }
}
