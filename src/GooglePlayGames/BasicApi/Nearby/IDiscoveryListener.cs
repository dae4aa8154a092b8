namespace GooglePlayGames.BasicApi.Nearby
{
	/// <summary>
	/// Callback interface for discovering and handling
	/// remote endpoints.
	/// </summary>
	/// <remarks>
	/// This should be implemented by any object registering
	/// itself as a listener with INearbyConnectionClient.AdvertiseClient.
	/// </remarks>
	public interface IDiscoveryListener
	{
		/// <summary>
		/// Raises the endpoint found event. Called when a remote endpoint is discovered during
		/// IAdvertisingClient.AdvertiseClient.
		/// </summary>
		void OnEndpointFound(EndpointDetails discoveredEndpoint);

		/// <summary>
		/// Raises the endpoint lost event. Called when a remote endpoint is no longer visible.
		/// Previously found endpoints may become lost if the remote device disconnects or moves
		/// away.
		/// </summary>
		/// <param name="lostEndpointId">Lost endpoint identifier.</param>
		void OnEndpointLost(string lostEndpointId);
	}
}
