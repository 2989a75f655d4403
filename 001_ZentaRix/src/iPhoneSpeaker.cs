/*
 * Declares a static ForceToSpeaker method whose empty body does nothing.
 */
using UnityEngine;

public class iPhoneSpeaker : MonoBehaviour
{
    #region External Methods
    static public void ForceToSpeaker()
    {
    }
    #endregion
}
