namespace GooglePlayGames.BasicApi
{
	/// <summary>
	/// Whether to load the full leaderboard (public) or only those
	/// friends that the user has chosen to share with (social).
	/// </summary>
	/// <remarks>
	/// Other application developers may refer to a social leaderboard
	/// as a 'head to head', 'private', or 'friends' leaderboard. This API uses
	/// the term 'social' leaderboards to signify that players are intentionally
	/// sharing their data with another player.
	/// </remarks>
	public enum LeaderboardCollection
	{
		/// <summary>
		/// Load the full/public leaderboard.
		/// </summary>
		Public = 1,

		/// <summary>
		/// Load the social/head-2-head leaderboard. This includes all
		/// the friends that the user has shared data with.
		/// </summary>
		Social = 2,
	}
}
