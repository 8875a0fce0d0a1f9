/*
 * GAB_Transaction holds one transaction's fields as strings, unchanged, for GAB to pass to
 * GoogleAnalyticsBase.f_Track_Transaction.
 */
using UnityEngine;


public class GAB_Transaction
{
    public string m_transactionId;
    public string m_affiliation;
    public string m_revenue;
    public string m_tax;
    public string m_shipping;
    public string m_currencyCode;

    public GAB_Transaction(string _transactionId, string _affiliation, string _revenue, string _tax, string _shipping, string _currencyCode)
    {
        m_transactionId = _transactionId;
        m_affiliation = _affiliation;
        m_revenue = _revenue;
        m_tax = _tax;
        m_shipping = _shipping;
        m_currencyCode = _currencyCode;
    }
}
