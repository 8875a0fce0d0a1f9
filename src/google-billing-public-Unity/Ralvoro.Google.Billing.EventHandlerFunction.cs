/*
 * Declares the signature for listeners that take no event data.
 */
namespace Ralvoro.Google.Billing
{
    public delegate void EventHandlerFunction();
}
