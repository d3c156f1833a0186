namespace Belsavel.Game
{
    /// <summary>
    /// What a citizen's text is chosen by: the citizen's type and the item it spawned from.
    /// </summary>
    public interface ICitizenTextGeneratorDatasource : ICitizenTypeDatasource, IItemIdDatasource
    {
    }
}
