/*
 * Holds app-versions data from the game context and answers feature queries. SupportsFeature is
 * false when the model is not instantiated, has no data or lacks the key; otherwise it returns the
 * stored flag.
 */
namespace Belsavel.Core
{

    public class AppVersions : GameContextModel<AppVersionsMessage, AppVersions>
    {
        public AppVersions() : base()
        {
        }

        public bool SupportsFeature(string feature)
        {
            if (!IsAvailable())
            {
                return false;
            }

            if (!Data.featureSupport.data.ContainsKey(feature))
            {
                return false;
            }

            return Data.featureSupport.data[feature];
        }

        public static bool IsAvailable()
        {
            return GameContextModel<AppVersionsMessage, AppVersions>.IsInstantiated() &&
                   GameContextModel<AppVersionsMessage, AppVersions>.Instance.HasData();
        }
    }
}
