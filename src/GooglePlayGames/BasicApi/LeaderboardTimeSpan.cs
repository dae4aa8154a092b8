namespace GooglePlayGames.BasicApi
{
	/// <summary>
	/// The time span of a loaded leaderboard's scores.
	/// </summary>
	public enum LeaderboardTimeSpan
	{
		/// <summary>
		/// Search among today's scores only.
		/// </summary>
		Daily = 1,

		/// <summary>
		/// Search among this week's scores only.
		/// </summary>
		Weekly = 2,

		/// <summary>
		/// Search among all-time scores.
		/// </summary>
		AllTime = 3,
	}
}
