using System;
using System.Collections.Generic;

namespace GooglePlayGames.BasicApi.Events
{
	/// <summary>
	/// Fetches report back through callbacks on the UI thread, but IncrementEvent takes no callback
	/// and gives no confirmation. Steps are unsigned, so an event can only be counted up.
	/// </summary>
	public interface IEventsClient
	{
		/// <summary>
		/// Retrieves a list of all the events from the event's data source.
		/// </summary>
		/// <param name="source">Where to load the events from.</param>
		/// <param name="callback">The callback that receives the loaded events. 
		/// It will be invoked on the UI thread. </param>
		void FetchAllEvents(DataSource source, Action<ResponseStatus, List<IEvent>> callback);

		/// <summary>
		/// Retrieves a specific event.
		/// </summary>
		/// <param name="source">Where to load the event from.</param>
		/// <param name="eventId">The event's id.</param>
		/// <param name="callback">The callback that receives the loaded event.
		/// It will be invoked on the UI thread. </param>
		void FetchEvent(DataSource source, String eventId, 
			Action<ResponseStatus, IEvent> callback);

		/// <summary>
		/// Increments an event by the given amount.
		/// </summary>
		/// <param name="eventId">The event's id.</param>
		/// <param name="stepsToIncrement">The number of steps to increment event by.</param>
		void IncrementEvent(string eventId, uint stepsToIncrement);
	}
}
