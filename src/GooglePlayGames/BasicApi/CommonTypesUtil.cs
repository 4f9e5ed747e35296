using GooglePlayGames.OurUtils;

namespace GooglePlayGames.BasicApi {
    public class CommonTypesUtil {
        /// <returns>True if the API response was successful and false otherwisw.</returns>
        /// <param name="status">The <c>ResponseStatus</c> to check.</param>
        public static bool StatusIsSuccess(ResponseStatus status) {
            // Only positive status values count as success. Zero and negative values mean failure.
            return (int)status > 0;
        }
    }
}
