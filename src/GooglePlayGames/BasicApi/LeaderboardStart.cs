namespace GooglePlayGames.BasicApi
{
	/// <summary>
	/// Whether to load the list of top scores (based on user rank)
	/// or the list of scores centered around the current player.
	/// </summary>
	public enum LeaderboardStart
	{
		/// <summary>
		/// Search for the top scores based on rank and include them in the response.
		/// </summary>
		TopScores = 1,

		/// <summary>
		/// Search for scores near the current player and include
		/// them in the response.
		/// </summary>
		PlayerCentered = 2,
	}
}
