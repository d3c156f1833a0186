namespace Belsavel.Core.Initialization
{
    /// <summary>
    /// The "PrefabPreloadInfoMap" model: preload information keyed by prefab name.
    /// </summary>
    public class PrefabPreloadInfoMap : GameContextModel<PrefabPreloadMapMessage, PrefabPreloadInfoMap>
    {
    }
}
