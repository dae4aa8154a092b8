namespace GooglePlayGames.BasicApi.Nearby
{
	/// <summary>
	/// Message listener interface for message based communication
	/// between a connected endpoint.
	/// </summary>
	/// <remarks>
	/// This interface is used in conjunction with <see cref="IDiscoveryListener" /> and
	/// is passed to <see cref="INearbyConnectionClient.AdvertiseClient(IDiscoveryListener, IMessageListener, String)" />.
	/// </remarks>
	/// <seealso cref="IDiscoveryListener"/>
	public interface IMessageListener
	{
		/// <summary>
		/// Invoked when a message is received from a remote endpoint.
		/// </summary>
		/// <param name="remoteEndpointId">The remote endpoint identifier that sent the
		/// message.</param>
		/// <param name="data">The message data.</param>
		/// <param name="isReliableMessage">If set to <c>true</c> the message was set
		/// with <c>true</c> for the
		/// reliable flag. If <c>false</c> the message was set with <c>false</c> for
		/// the reliable flag.</param>
		/// <remarks>If isReliableMessage is true, the data has also been
		/// acknowledged by the remote endpoint.</remarks>
		void OnMessageReceived(string remoteEndpointId, byte[] data,
		                       bool isReliableMessage);

		/// <summary>
		/// Raises the remote endpoint disconnected event. A previously connected remote
		/// endpoint has disconnected from the local client.
		/// </summary>
		/// <param name="remoteEndpointId">The remote endpoint id that has disconnected.</param>
		/// <remarks>
		/// This is invoked when the remote endpoint explicitly calls disconnect or the
		/// remote endpoint is no longer nearby.
		/// </remarks>
		void OnRemoteEndpointDisconnected(string remoteEndpointId);
	}
}
