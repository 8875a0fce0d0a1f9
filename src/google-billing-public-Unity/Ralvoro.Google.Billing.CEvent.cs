/*
 * Declares an empty public class with no fields or methods.
 */
namespace Ralvoro.Google.Billing
{
	public class CEvent
	{
	}
}
