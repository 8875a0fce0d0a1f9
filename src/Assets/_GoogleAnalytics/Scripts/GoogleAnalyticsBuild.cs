/*
 * GAB is the scene component that configures GoogleAnalyticsBase. It also offers static helpers
 * that unpack GAB_Event, GAB_Timing, GAB_Purchase, GAB_Transaction and GAB_Item into the matching
 * tracking calls. The component is the MonoBehaviour on which GoogleAnalyticsBase starts its
 * request coroutines, so those requests stop if it is destroyed. The version sent joins the
 * install source and version; for example, Google and 1.0.2 give Google_1.0.2, which
 * GoogleAnalyticsBase then prefixes with the app name.
 */
using UnityEngine;

/// <summary>
/// GA Build.
/// </summary>
public class GAB : MonoBehaviour
{
    public enum FromInstalled
    {
        Google,
        Other
    }

    public FromInstalled me_fromInstalled;

    public string m_idAppAnalitics = "UA-00000000-0";
    public string m_version = "1.0.2";
    /// <summary>
    /// GoogleAnalyticsBase splits this on dots and needs at least three parts; the third part
    /// becomes the app name.
    /// </summary>
    public string m_bundleIdentifier = "com.RALVOROStudio.Tamagotchi";


    public enum AppScreens
    {
        Default,
        Game
    }


    void Awake()
    {
        // Initialization is guarded by m_isInit, so the call from Start does nothing once this one
        // has finished.
        GoogleAnalyticsBase.f_GoogleAnalyticsBase(m_idAppAnalitics, me_fromInstalled + "_" + m_version, m_bundleIdentifier, this);
    }


    void Start()
    {
        GoogleAnalyticsBase.f_GoogleAnalyticsBase(m_idAppAnalitics, me_fromInstalled + "_" + m_version, m_bundleIdentifier, this);
    }

    public static void f_Track_Session(bool _session)
    {
        GoogleAnalyticsBase.f_Track_Session(_session);
    }

    public static void f_Track_ScreenMain()
    {
        GoogleAnalyticsBase.f_Track_ScreenMain();
    }

    public static void f_Track_ScreenCur(string _appScreen)
    {
        GoogleAnalyticsBase.f_Track_ScreenCur(_appScreen);
    }

    public static void f_Track_ScreenCur(AppScreens _appScreen)
    {
        GoogleAnalyticsBase.f_Track_ScreenCur(_appScreen.ToString());
    }

    public static void f_Track_Event(GAB_Event _gabEvent)
    {
        GoogleAnalyticsBase.f_Track_Event(_gabEvent.m_category, _gabEvent.m_action, _gabEvent.m_label, _gabEvent.m_value);
    }

    public static void f_Track_Timing(GAB_Timing _gabTiming)
    {
        GoogleAnalyticsBase.f_Track_Timing(_gabTiming.m_category, _gabTiming.m_userTimingVarName, _gabTiming.m_timeInMS, _gabTiming.m_timingLabel);
    }

    public static void f_Track_Purchase(GAB_Purchase _gabPurchase)
    {
        // The transaction request is started before the item request, and each is sent as a
        // separate request.
        f_Track_Transaction(_gabPurchase.m_transaction);
        f_Track_Item(_gabPurchase.m_item);
    }

    public static void f_Track_Transaction(GAB_Transaction _gabTransaction)
    {
        GoogleAnalyticsBase.f_Track_Transaction(_gabTransaction.m_transactionId, _gabTransaction.m_affiliation, _gabTransaction.m_revenue, _gabTransaction.m_tax, _gabTransaction.m_shipping, _gabTransaction.m_currencyCode);
    }

    public static void f_Track_Item(GAB_Item _gabItem)
    {
        GoogleAnalyticsBase.f_Track_Item(_gabItem.m_transactionId, _gabItem.m_name, _gabItem.m_sku, _gabItem.m_category, _gabItem.m_price, _gabItem.m_quantity, _gabItem.m_currencyCode);
    }
}
