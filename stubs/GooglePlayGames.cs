// Stand-in for the Google Play Games plugin: ResponseStatus (success above zero, failures zero or
// below) and PlayGamesUserProfile, which keeps the three values it is made with.
namespace GooglePlayGames
{
    public class PlayGamesUserProfile
    {
        public string userName { get; }
        public string id { get; }
        public string AvatarURL { get; }

        internal protected PlayGamesUserProfile(string displayName, string playerId, string avatarUrl)
        {
            userName = displayName;
            id = playerId;
            AvatarURL = avatarUrl;
        }
    }

    namespace BasicApi
    {
        public enum ResponseStatus
        {
            Success = 1,
            SuccessWithStale = 2,
            LicenseCheckFailed = -1,
            InternalError = -2,
            NotAuthorized = -3,
            VersionUpdateRequired = -4,
            Timeout = -5,
        }
    }
}
