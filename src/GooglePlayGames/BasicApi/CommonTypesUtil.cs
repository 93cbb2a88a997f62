namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Utilities for the common types.
    /// </summary>
    public class CommonTypesUtil
    {
        /// <summary>
        /// Given a server response status,  returns the
        /// IsSuccess() method on it.
        /// </summary>
        /// <returns><c>true</c>, if is success was statused, <c>false</c> otherwise.</returns>
        /// <param name="status">Status.</param>
        public static bool StatusIsSuccess(ResponseStatus status)
        {
            // Success means an enum value above zero; zero and negative statuses count as
            // failures.
            return status > 0;
        }
    }
}
