namespace GooglePlayGames.BasicApi.Events
{
	/// <summary>
	/// Whether an event should be visible in the game UI when the event has been incremented.
	/// </summary>
	public enum EventVisibility
	{
		/// <summary>
		/// Values start at 1, so the default value 0 is neither Hidden nor Revealed.
		/// </summary>
		Hidden = 1,
		Revealed = 2
	}
}
