/*
 * Defines an event dispatcher contract. Events are keyed either by string name or by int ID.
 * Listeners come in two forms: EventHandlerFunction takes no arguments and
 * DataEventHandlerFunction receives a CEvent. Dispatch is offered as both dispatchEvent and
 * dispatch, each with or without a data object. clearEvents removes the registrations.
 */
using System;

namespace Ralvoro.Google.Billing
{
    /// <summary>
    /// Performs functions that registers and dispatches events for all
    /// classes that extend this interface.
    /// </summary>
	public interface BillingIDispatcher
	{
        /// <summary>
        /// Registers the event with the dispatcher.
        /// </summary>
		void addEventListener(string eventName, EventHandlerFunction handler);

		void addEventListener(int eventID, EventHandlerFunction handler);

        void addEventListener(string eventName, DataEventHandlerFunction handler);

        void addEventListener(int eventID, DataEventHandlerFunction handler);

		void removeEventListener(string eventName, EventHandlerFunction handler);

		void removeEventListener(int eventID, EventHandlerFunction handler);

        void removeEventListener(string eventName, DataEventHandlerFunction handler);

        void removeEventListener(int eventID, DataEventHandlerFunction handler);

		void dispatchEvent(int eventID);

		/// <summary>
		/// Passes the data object to listeners, which receive it through a CEvent.
		/// </summary>
		void dispatchEvent(int eventID, System.Object data);

		void dispatchEvent(string eventName);

		void dispatchEvent(string eventName, System.Object data);

		void dispatch(int eventID);

		void dispatch(int eventID, System.Object data);

		void dispatch(string eventName);

		void dispatch(string eventName, System.Object data);

		void clearEvents();
	}
}
