/*
 * Abstract base that lets callers open or close any switch through one method.
 */
using UnityEngine;

public abstract class ITriggerSwitch : MonoBehaviour
{
    public abstract void switchDoor(bool bOpenDoorFlag);
}
