/*
 * Lists the results an Android dialog can report back.
 */
namespace Ralvoro.Google.Billing
{
	public enum AndroidDialogResult
	{
		YES, 
        NO, 
        RATED,
        REMIND,
        DECLINED,
        CLOSED 
	};
}
