namespace GooglePlayGames.BasicApi.Nearby
{
    /// <summary>
    /// Success is the only zero value, so any nonzero status means initialization did not succeed.
    /// </summary>
    public enum InitializationStatus
    {
        Success = 0x0,

        VersionUpdateRequired = 0x1,

        InternalError = 0x2,
    }

    public interface IMessageListener
    {
        /// <summary>
        /// Called when a message has been received over a connection.
        /// </summary>
        /// <param name="remoteEndpointId">The endpoint id of the endpoint from which the
        /// message originated.</param>
        /// <param name="data">The data that was received.</param>
        /// <param name="isReliableMessage"><c>true</c> if the message was sent reliably;
        /// <c>false</c> otherwise.</param>
        void OnMessageReceived(string remoteEndpointId, byte[] data, bool isReliableMessage);

        /// <summary>
        /// Called when a remote endpoint has disconnected. It is no longer possible to send messages
        /// to the remote endpoint.
        /// </summary>
        /// <param name="remoteEndpointId">The remote endpoint id.</param>
        void OnRemoteEndpointDisconnected(string remoteEndpointId);
    }

    /// <summary>
    /// OnEndpointFound passes full details, but OnEndpointLost passes only the id. Keep found
    /// endpoints keyed by id to know which one was lost.
    /// </summary>
    public interface IDiscoveryListener
    {
        /// <summary>
        /// Called when a nearby endpoint is found that was advertising a service that's under this
        /// application's service id. It is not guaranteed that a connection can be established.
        /// </summary>
        /// <param name="discoveredEndpoint">The discovered endpoint's id.</param>
        void OnEndpointFound(EndpointDetails discoveredEndpoint);

        /// <summary>
        /// Called when a nearby endpoint that was discovered by this client is lost. It is no longer
        /// possible to connect to this endpoint.
        /// </summary>
        /// <param name="lostEndpointId">The lost endpoint's id.</param>
        void OnEndpointLost(string lostEndpointId);
    }
}
