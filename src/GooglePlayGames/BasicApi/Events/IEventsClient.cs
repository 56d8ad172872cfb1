using System;
using System.Collections.Generic;

namespace GooglePlayGames.BasicApi.Events
{
    /// <summary>
    /// Fetches report through callbacks, and an empty event list is not an error, so check
    /// ResponseStatus to detect failures. IncrementEvent takes a uint, so steps can never be
    /// negative. It returns nothing and has no callback, so a queued or failed update is not
    /// reported to the caller.
    /// </summary>
    public interface IEventsClient
    {
        /// <summary>
        /// Retrieves all events visible to the current player.
        /// </summary>
        /// <remarks>This method will always succeed unless an unexpected error
        /// occurs, such as the user has not signed in or there was no network
        /// connectivity.  If there are no events visible to the current user, the
        /// list passed to the callback will be empty.
        /// </remarks>
        /// <param name="source">The source from which to fetch the most recent data.</param>
        /// <param name="callback">The method to invoke when the returned data is
        /// ready.</param>
        void FetchAllEvents(DataSource source,
            Action<ResponseStatus, List<IEvent>> callback);

        /// <summary>
        /// Retrieves a specific visible event.
        /// </summary>
        /// <param name="source">The source from which to fetch the most recent data.</param>
        /// <param name="eventId">The id of the event to fetch</param>
        /// <param name="callback">The method to invoke when the returned data is
        /// ready.</param>
        void FetchEvent(DataSource source, string eventId,
            Action<ResponseStatus, IEvent> callback);

        /// <summary>
        /// Immediately increments an event a certain number of times.
        /// </summary>
        /// <remarks>The user must be signed in and connected in order to perform updates
        /// to the server.  If they are not signed in and connected, the update will be queued
        /// until sign in is performed.</remarks>
        /// <param name="eventId">The id of the event to fetch.</param>
        /// <param name="stepsToIncrement">The number to increment by.</param>
        void IncrementEvent(string eventId, uint stepsToIncrement);
    }
}
