namespace GooglePlayGames.BasicApi.Multiplayer
{
    /// <summary>
    /// Represents a player in a multiplayer game room.
    /// </summary>
    public class Player : PlayGamesUserProfile
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GooglePlayGames.BasicApi.Multiplayer.Player"/> class.
        /// This creates a Player object from the given info.
        /// </summary>
        /// <param name="displayName">Player's display name.</param>
        /// <param name="playerId">Player's unique identifier.</param>
        /// <param name="avatarUrl">a URL to the player's avatar (icon) image.</param>
        internal Player(string displayName, string playerId, string avatarUrl)
            : base(displayName, playerId, avatarUrl)
        {
            // do nothing else
        }
    }
}
