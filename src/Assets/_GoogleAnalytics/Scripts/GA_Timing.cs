/*
 * GAB_Timing stores the milliseconds elapsed since the previous GAB_Timing was built. It keeps its
 * own static m_timeInput, separate from GAB_Event's.
 */
using UnityEngine;



public class GAB_Timing
{
    public string m_category;
    public string m_userTimingVarName;
    public int m_timeInMS;
    public string m_timingLabel;

    static public float m_timeInput = 0;

    public enum Category
    {
        BuyTest,
        GoTo,
        GameScena
    }

    public GAB_Timing(Category _category, string _userTimingVarName, float _valueTime, string _timingLabel)
    {
        m_category = _category.ToString();
        m_userTimingVarName = _userTimingVarName;
        // For example, 1.25 after 1.0 gives 250. There is no floor here, so zero or negative
        // results are kept.
        m_timeInMS = (int)((_valueTime - m_timeInput) * 1000);
        m_timingLabel = _timingLabel;

        m_timeInput = _valueTime;
    }
}
