// Stand-in for the NGUI plug-in's RealTime: time that ignores the time scale.
using UnityEngine;

public class RealTime : MonoBehaviour
{
    public static float time { get { return Time.realtimeSinceStartup; } }

    public static float deltaTime { get { return Time.unscaledDeltaTime; } }
}
