// Stand-in for the Google Play Games plug-in (sign-in service): nobody is ever signed in here.
namespace GooglePlayGames.BasicApi
{
    public class PlayGamesClientConfiguration
    {
        public class Builder
        {
            public Builder EnableSavedGames() => this;
            public Builder RequestEmail() => this;
            public Builder RequestServerAuthCode(bool forceRefresh) => this;
            public Builder RequestIdToken() => this;
            public PlayGamesClientConfiguration Build() => new PlayGamesClientConfiguration();
        }
    }
}

namespace GooglePlayGames
{
    using GooglePlayGames.BasicApi;

    public class PlayGamesPlatform
    {
        static readonly PlayGamesPlatform platform = new PlayGamesPlatform();
        public static bool DebugLogEnabled;
        /// <summary>
        /// The configuration is ignored here, unlike the plug-in, which sets up the platform with
        /// it.
        /// </summary>
        public static void InitializeInstance(PlayGamesClientConfiguration configuration) { }
        public static PlayGamesPlatform Activate() => platform;
        public string GetUserImageUrl() => "";
    }
}
