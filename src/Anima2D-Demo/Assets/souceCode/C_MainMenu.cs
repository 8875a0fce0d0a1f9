/*
 * Runs the main menu scene. Start records the time and, only on the first load in the process,
 * picks the locale from the device language and loads sounds. It then sets up the language and
 * rate panels, analytics, billing, services and, when the "admob" pref is 1, interstitial and
 * banner ads. Each frame, f_Click quits on Escape and raycasts a mouse press. A menu button is
 * remembered on press and its action runs on release in f_ButClick, while flag taps open or apply
 * the language panel. The static me_Locale and me_Curent are shared with C_Locale.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class C_MainMenu : MonoBehaviour
{
    private C_ButtonType mc_ButType;
    public C_Audio mc_Audio;
    public C_Zatemnenie mc_Zatemnenie;
    public C_RateUs mc_RateUs;
    public C_LangPanel mc_langPanel;

    /// <summary>
    /// Statics persist across scene loads, so the chosen locale survives leaving and returning to
    /// the menu.
    /// </summary>
    public static C_Enums.Local me_Locale;
    public static C_Enums.Local me_Curent;
    /// <summary>
    /// Stays 0 until the first Start, so locale detection and the first sound load happen once per
    /// process.
    /// </summary>
    public static int start;
    /// <summary>
    /// Reset on every Start, so f_StartInter waits 90 seconds after the menu opens.
    /// </summary>
    public static float m_Time=0;

    void Start()
    {
        m_Time = Time.time;
        if (start == 0)
        {
            me_Locale = C_Locale.f_GetLang();
            mc_Audio.f_LoadSound();
            start = 1;
        }
        ManagerGoogle.f_InterLoad();
        mc_langPanel.f_Start();
        mc_langPanel.f_setFlag(me_Locale);
        mc_RateUs.f_Start();
        GAB.f_Track_Session(true);
        GAB.f_Track_ScreenMain();
        ManagerGoogle.f_BillingInit();
        ManagerGoogle.f_ServiceInit();
        ManagerGoogle.f_ServiceStart();
        // The pref defaults to 1 on first launch, which leaves ads enabled unless something later
        // stores another value.
        if (!PlayerPrefs.HasKey("admob"))
        {
            PlayerPrefs.SetInt("admob", 1);
        }
        if (PlayerPrefs.GetInt("admob") == 1)
        {
            ManagerGoogle.f_InterInit();
            ManagerGoogle.f_BannerInit();
        }
    }

    void Update()
    {
        f_Click();
    }

    void f_Click()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        { 
            Application.Quit(); 
        }

        if (Input.GetMouseButtonDown(0))
        {
            f_GetItem();
        }

        // The button captured on mouse down fires on release even if the pointer has moved away.
        // Clearing it afterwards limits each press to one action.
        if (Input.GetMouseButtonUp(0) && mc_ButType != null)
        {
            f_ButClick(mc_ButType.f_StartScaleUp());
            mc_ButType = null;
        }
    }

    void f_GetItem()
    {
        Ray tRay = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;
        if (Physics.Raycast(tRay, out hit, 50))
        {
            if (hit.collider.CompareTag("menu"))
            {
                  mc_ButType = hit.collider.GetComponent<C_ButtonType>().f_StartScaleDown();
            }
            if (hit.collider.CompareTag("flag"))
            {
                mc_langPanel.f_MoveLangPanel(true);
            }
            // Order matters here: store the new locale, update the flag, reload audio, then close
            // the panel.
            if (hit.collider.CompareTag("FlagPanel"))
            {
                me_Locale = hit.collider.GetComponent<C_ButtLang>().f_getlang();
                mc_langPanel.f_setFlag(me_Locale);
                f_Reload();
                mc_langPanel.f_MoveLangPanel (false);
            }
        }
    }

    void f_ButClick(C_Enums.ButtonType me_But)
    {
        switch (me_But)
        {
            case C_Enums.ButtonType.eBack:
                mc_RateUs.f_ShowAtempt();
                mc_Audio.f_ClickButton();
                mc_Audio.f_ClickButton();
                break;

            case C_Enums.ButtonType.eMenu:
                mc_Audio.f_ClickButton();
                mc_Audio.f_ClickButton();
                break;

            case C_Enums.ButtonType.eMoney:
                mc_Audio.f_ClickButton();
                Application.OpenURL("market://details?id=com.example.fullversion");
                break;

            case C_Enums.ButtonType.ePlay:
                mc_Audio.f_ClickPlay();
                ManagerGoogle.f_InterLoad();
                // Loads the scene at build index 2.
                Application.LoadLevel(2);
                break;

            case C_Enums.ButtonType.eOBTAVEL:
                mc_Audio.f_ClickButton();
                ManagerGoogle.f_AssessYourSite();
                mc_Audio.f_ClickButton();
                break;
            
            case C_Enums.ButtonType.eRate:
                mc_Audio.f_ClickButton();
                C_RateUs.f_IsWillRate();
                ManagerGoogle.f_AssessYourGoogle();
                break;

            case C_Enums.ButtonType.eSound:
                // eSound has no action here.
                break;
        }
    }

    public static void f_StartInter()
    {
        // With m_Time at 10, an interstitial shows only once Time.time passes 100, and the timer
        // then restarts.
        if (m_Time + 90 < Time.time)
        {
            m_Time = Time.time;
            ManagerGoogle.f_InterLoad();
            ManagerGoogle.f_InterShow();
            // A load is requested again after showing, so another ad is requested for the next
            // call.
            ManagerGoogle.f_InterLoad();
        }
    }

    /// <summary>
    /// Called after a flag selection, so audio is cleared and loaded again once me_Locale has
    /// changed.
    /// </summary>
    void f_Reload()
    {
        mc_Audio.f_Reload();
        mc_Audio.f_LoadSound ();
	}
}
