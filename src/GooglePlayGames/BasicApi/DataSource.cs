namespace GooglePlayGames.BasicApi
{
	/// <summary>
	/// Flags that specify where data should be loaded from.
	/// </summary>
	public enum DataSource
	{
		/// <summary>
		/// Load from Cache, and/or network, whichever is the most efficient.
		/// </summary>
		ReadCacheOrNetwork = 0,

		/// <summary>
		/// Load from network only.
		/// </summary>
		ReadNetworkOnly = 1,
	}
}
