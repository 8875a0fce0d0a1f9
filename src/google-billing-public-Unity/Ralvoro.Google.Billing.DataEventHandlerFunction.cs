/*
 * Declares the listener signature for events that carry a CEvent.
 */
namespace Ralvoro.Google.Billing
{
	public delegate void DataEventHandlerFunction(CEvent e);
}
