/*
 * Shows debug text on a UI label through a static handle set in Awake; Instance is null until an
 * instance wakes, and the latest one to wake replaces any earlier one.
 */
using UnityEngine;

public class testoutput : MonoBehaviour
{

    private static testoutput m_instance;
    public UILabel uilab ;
    
    void Awake()
    {
        m_instance = this;
    }

    public static testoutput Instance
    {
        get
        {
            return m_instance;
        }
    }

    /// <summary>
    /// Does nothing when no label is assigned.
    /// </summary>
    public void OutputInfor(string str)
    {
        if (uilab != null)
        {
            uilab.text = str;
        }
    }
}
