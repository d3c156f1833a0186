/*
 * Compile-time fallback values for the app configuration: build environment, game name, suffix and
 * brand, app and content versions, content directory, starting points, app index, whether to use
 * the Unity API, Unity version, and URL scheme.
 */
namespace Belsavel.Core.Initialization
{
    public static class AppConfigDefaults
    {
        public const BuildEnvironment DEFAULT_ENVIRONMENT = BuildEnvironment.Production;
        public const string DEFAULT_GAME_NAME = "citynext";
        public const string DEFAULT_GAME_SUFFIX = "";
        public const Brand DEFAULT_GAME_BRAND = Brand.Belsavel;
        public const string DEFAULT_VERSION = "1.2.94";
        public const string DEFAULT_CONTENT_VERSION = "1.4";
        public const string DEFAULT_CONTENT_DIRECTORY = "Assets/Content";
        public const int DEFAULT_POINTS = 0;
        public const int DEFAULT_APP_INDEX = 68;
        public const bool DEFAULT_USE_UNITY_API = false;
        public const string DEFAULT_UNITY_VERSION = "5.3.6p7";
        public const string DEFAULT_URL_SCHEME = "storm8studios-city-next";

    }
}
