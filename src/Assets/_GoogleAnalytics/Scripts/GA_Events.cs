/*
 * GAB_Event packs an analytics event's category, action and label as strings, plus an integer
 * value equal to the whole seconds since the previous event was built. The three constructors
 * differ only in how the action is given: one of two enums or a raw string. Each reads and then
 * overwrites the shared static m_timeInput.
 */
using UnityEngine;



public class GAB_Event
{
    public string m_category;
    public string m_action;
    public string m_label;
    public int m_value;

    /// <summary>
    /// Static, so one interval chain runs across events from all three constructors.
    /// </summary>
    static public float m_timeInput = 0;

    /// <summary>
    /// Переход по ссылке.
    /// </summary>
    public enum ActionGoTo
    {
        AssessGoogle,
        AssessGame,
        AssessSite,
        CrossProm
    }

    /// <summary>
    /// GameScena.
    /// </summary>
    public enum ActionGS
    {
        Default,
        Fruits
    }

    /// <summary>
    /// Сategory.
    /// </summary>
    public enum Category
    {
        Buy,
        GoTo,
        GameScena
    }

    public GAB_Event(Category _category, ActionGoTo _action, string _label, float _valueTime)
    {
        m_category = _category.ToString();
        m_action = _action.ToString();
        m_label = _label;
        // The cast truncates toward zero. For example, 12.7 after 10.0 gives 2, while 10.5 after
        // 10.0 gives 0, which the check below raises to 1.
        m_value = (int)(_valueTime - m_timeInput);

        if (m_value <= 0)
        {
            m_value = 1;
        }

        m_timeInput = _valueTime;
    }

    public GAB_Event(Category _category, ActionGS _action, string _label, float _valueTime)
    {
        m_category = _category.ToString();
        m_action = _action.ToString();
        m_label = _label;
        m_value = (int)(_valueTime - m_timeInput);

        if (m_value <= 0)
        {
            m_value = 1;
        }

        m_timeInput = _valueTime;
    }

    public GAB_Event(Category _category, string _action, string _label, float _valueTime)
    {
        m_category = _category.ToString();
        m_action = _action;
        m_label = _label;
        m_value = (int)(_valueTime - m_timeInput);

        if (m_value <= 0)
        {
            m_value = 1;
        }

        m_timeInput = _valueTime;
    }
}
