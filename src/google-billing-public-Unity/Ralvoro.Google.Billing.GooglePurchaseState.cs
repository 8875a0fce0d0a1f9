/*
 * Enumerates the states a purchase can be reported in.
 */
namespace Ralvoro.Google.Billing
{
    public enum GooglePurchaseState
    {
        PURCHASED, 
        CANCELED, 
        REFUNDED 
    };
}
