/*
 * Controls the main screen mask texture. Awake publishes the panel through the static Instance and
 * finds the back texture. OnShow sets the texture's alpha by hardware quality and places it at the
 * default depth maskZ. SetSpecialZ and ResetSpecialZ let other code move only its z coordinate and
 * restore it.
 */
using UnityEngine;
using T3GameClient;
using System;

public class CUIMainMask : GameUIPanelBase
{
    protected UITexture mBack;

    /// <summary>
    /// Holds the most recently awakened panel; nothing here clears it on close or removal.
    /// </summary>
    public static CUIMainMask Instance
    {
        get;
        private set;
    }

    private void Awake()
    {
        Instance = this;

        mBack = ObjectCommon.GetChildComponent<UITexture>(gameObject, "Anchor/Window/back");
    }

    public readonly float maskZ = 1000.0f;

    /// <summary>
    /// Changes only z, so x and y keep their current values. A later OnShow or ResetSpecialZ
    /// returns z to maskZ.
    /// </summary>
    public void SetSpecialZ(float z)
    {
        if (null != mBack)
        {
            Vector3 position = mBack.transform.localPosition;
            position.z = z;
            mBack.transform.localPosition = position;
        }
    }

    public void ResetSpecialZ()
    {
        if (null != mBack)
        {
            Vector3 position = mBack.transform.localPosition;
            position.z = maskZ;
            mBack.transform.localPosition = position;
        }
    }

    public override void OnShow(System.Object showParam = null)
{
        // Quality level 2 and above gets an opaque mask, and lower levels get 0.4 alpha. Both
        // branches reset z to maskZ, undoing any SetSpecialZ.
        if (HardWareQuality.CurQualityLevel >= 2)
        {
            if (mBack != null)
            {
                mBack.alpha = 1.0f;
                Vector3 position = mBack.transform.localPosition;
                position.z = maskZ;
                mBack.transform.localPosition = position;
            }
        }
        else
        {
            if (mBack != null)
            {
                mBack.alpha = 0.4f;
                Vector3 position = mBack.transform.localPosition;
                position.z = maskZ;
                mBack.transform.localPosition = position;
            }
        }
    }

    public override void OnClose()
    {
        
    }
    public override void OnRemove()
    {
    }

}
