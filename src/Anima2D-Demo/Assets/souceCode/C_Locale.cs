/*
 * Scrolls a vertical strip of language flags to choose the app locale. f_Start fills md_FlagPos
 * with a y offset for each of the 12 locale values, snaps the strip to C_MainMenu.me_Locale and
 * seeds LangCount from it, so it must run before any click is handled. Each frame, f_Click
 * raycasts a mouse press; an up or down arrow hit steps LangCount and starts c_Up, which slides
 * the strip to the new offset and only then writes the locale into C_MainMenu's static fields.
 * f_GetLang separately maps the device language to a locale value.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class C_Locale : MonoBehaviour {
    public Transform ms_lang;

    /// <summary>
    /// Starts at -1, which fails both arrow guards in f_Click, so clicks do nothing until f_Start
    /// copies in the real locale index.
    /// </summary>
    private int LangCount = -1;

    public List<BoxCollider> ml_Button = new List<BoxCollider>();
    /// <summary>
    /// Maps locale value i to y offset i * -1.8; for example, index 3 gives -5.4 and index 11 gives
    /// -19.8.
    /// </summary>
    public Dictionary<C_Enums.Local, float> md_FlagPos = new Dictionary<C_Enums.Local, float>();

    public void f_Start()
    {
        // Dictionary.Add throws on a duplicate key, so f_Start can run only once per instance.
        for (int i = 0; i < 12; i++)
        {
            md_FlagPos.Add((C_Enums.Local)i, i * -1.8f);
        }
        // The table must be filled first, because f_SetLangFlag indexes it by the current locale.
        f_SetLangFlag();
        LangCount = (int)C_MainMenu.me_Locale;
    }

    void Update()
    {
        f_Click();
    }

    void f_Click()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Ray tRay = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(tRay, out hit, 50))
            {
                // The up guard needs LangCount >= 1 and the down guard needs LangCount < 11, so
                // the index stays within 0..11, the keys in md_FlagPos. For example, 11 steps up
                // to 10 and the strip moves toward -18.
                if (hit.collider.CompareTag("arrowUp") && LangCount>=1)
                {
                    print(LangCount);
                    // LangCount changes at once, but the locale itself is only committed when c_Up
                    // finishes.
                    StartCoroutine(c_Up(LangCount-=1));
                }
                if (hit.collider.CompareTag("arrowDown") && LangCount >= 0 && LangCount < 11)
                {
                    StartCoroutine(c_Up(LangCount += 1));
                }
            }
        }
    }

    /// <summary>
    /// Any language without a case of its own falls through to ENG.
    /// </summary>
    public static C_Enums.Local f_GetLang()
    {
        print(Application.systemLanguage);
        if (Application.systemLanguage == SystemLanguage.French)return C_Enums.Local.FRA;
        if (Application.systemLanguage == SystemLanguage.German) return C_Enums.Local.ENG;
        if (Application.systemLanguage == SystemLanguage.Polish) return C_Enums.Local.ENG;
        if (Application.systemLanguage == SystemLanguage.Portuguese) return C_Enums.Local.PORT;
        if (Application.systemLanguage == SystemLanguage.Russian) return C_Enums.Local.RUS;
        if (Application.systemLanguage == SystemLanguage.Ukrainian) return C_Enums.Local.RUS;
        if (Application.systemLanguage == SystemLanguage.Belarusian) return C_Enums.Local.RUS;
        if (Application.systemLanguage == SystemLanguage.Spanish) return C_Enums.Local.ISP;
        if (Application.systemLanguage == SystemLanguage.Italian) return C_Enums.Local.ENG;
        if (Application.systemLanguage == SystemLanguage.Greek) return C_Enums.Local.ENG;
        if (Application.systemLanguage == SystemLanguage.Chinese) return C_Enums.Local.ENG;
        if (Application.systemLanguage == SystemLanguage.Czech) return C_Enums.Local.ENG;
        if (Application.systemLanguage == SystemLanguage.Dutch) return C_Enums.Local.ENG;
        return C_Enums.Local.ENG; 
    }

    void f_SetLangFlag()
    {
        Vector3 tpos = new Vector3(0, md_FlagPos[C_MainMenu.me_Locale], ms_lang.position.z);
        ms_lang.localPosition = tpos;
    }

    IEnumerator c_Up(int i)
    {
        print("starCur");
        // The target keeps the current x and z, so only the vertical position changes.
        Vector3 tmp = new Vector3(ms_lang.localPosition.x, md_FlagPos[(C_Enums.Local)i], ms_lang.localPosition.z);
        // Both arrow colliders stay disabled while the strip moves, so a second click can't start
        // a competing coroutine.
        ml_Button[0].enabled = false;
        ml_Button[1].enabled = false;
        // MoveTowards returns the target exactly once it is within one step, so the exact
        // comparison does end. At 5 units per second, a 1.8 step takes about 0.36 s.
        while (ms_lang.localPosition.y != md_FlagPos[(C_Enums.Local)i])
        {
            ms_lang.localPosition = Vector3.MoveTowards(ms_lang.localPosition, tmp, Time.deltaTime * 5);
            yield return null;
        }
        // me_Curent receives the same value, so both statics agree after a scroll.
        C_MainMenu.me_Locale = (C_Enums.Local)i;
        C_MainMenu.me_Curent = C_MainMenu.me_Locale;
        ml_Button[0].enabled = true;
        ml_Button[1].enabled = true;
    }
}
