/*
 * Lets other code ask whether input belongs to the UI, through static state shared by every
 * instance. Each UICamera press or release on a real object (not the fall-through one) sets a flag
 * that a coroutine clears at the end of that frame. It also changes a count of presses minus
 * releases, which keeps isHandlingUI true while a press is held.
 */
using UnityEngine;
using System.Collections;

public class UICameraUtil : MonoBehaviour
{
    private static bool isProcessingUI;
    private static int isUIPressing;

    public static bool isOverUI
    {
        get
        {
            return isProcessingUI || UICamera.isOverUI;
        }
    }

    public static bool isHandlingUI
    {
        get
        {
            return isProcessingUI || isUIPressing > 0 || UICamera.isOverUI;
        }
    }
    
    private WaitForEndOfFrame EOF;

    void Start()
    {
        EOF = new WaitForEndOfFrame();
        UICamera.onPress += OnPress;
    }

    void OnDestroy()
    {
        UICamera.onPress -= OnPress;
    }

    void OnPress(GameObject g, bool p)
    {
        if (g == null || g == UICamera.fallThrough) return;
        isProcessingUI = true;
        if (p)
        {
            isUIPressing++;
        }
        else
        {
            isUIPressing--;
        }
        StartCoroutine(ResetProcessingUI());
    }

    IEnumerator ResetProcessingUI()
    {
        yield return EOF;
        isProcessingUI = false;
    }
}
