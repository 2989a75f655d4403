/*
 * Counts a static heat value, shared by every instance, down by frame time each frame while it is
 * positive.
 */
using UnityEngine;

public class BirdSoundHeat : MonoBehaviour 
{
    public static float heat = 0f;

    void Update() 
    {
        if (heat > 0)
        {
            heat -= UnityEngine.Time.deltaTime;
        }
    }
}
