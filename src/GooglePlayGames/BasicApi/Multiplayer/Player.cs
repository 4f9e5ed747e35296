using GooglePlayGames;
using UnityEngine;

namespace GooglePlayGames.BasicApi.Multiplayer {
    /// <summary>
    /// A player that is/was a participant in a multiplayer match.
    /// </summary>
    public class Player : PlayGamesUserProfile {
        /// <summary>
        /// Internal, so only the plugin creates participants. All three values go straight to the
        /// base profile.
        /// </summary>
        internal Player(string displayName, string playerId, string avatarUrl) :
            base(displayName, playerId, avatarUrl) {
        }
    }
}
