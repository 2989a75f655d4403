/*
 * Shows progress by resizing a sliced sprite against the width of this object's box collider, with
 * an optional text label. The label appears only while the pointer hovers, unless mLabelAlwaysShow
 * is set, in which case SetLabelText writes it at once.
 */
using System;
using UnityEngine;

[ExecuteInEditMode]
[AddComponentMenu("NGUIEx/Interaction/Progress")]
public class ExUIProgress : MonoBehaviour {

    public UISlicedSprite mSprite;

    public UILabel mLabel;

    public bool mLabelAlwaysShow = false;

    public float rawValue = 1.0f;

    public string strLable = string.Empty;
	
    private float oldRawValue = 1.0f;
    private string strOldLable = string.Empty;

    /// <summary>
    /// Hover switches the label between the stored text and empty; with always-show on, hover
    /// leaves the label alone.
    /// </summary>
    private void OnHover( bool isOver)
    {
        if(mLabel ==null || mLabelAlwaysShow)
        {
            return;
        }

        if(isOver)
        {
            mLabel.text = strLable;
        }
        else
        {
            mLabel.text = string.Empty;
        }
    }

    public void SetBackSize(float raw)
    {
        if(mSprite == null)
        {
            return;
        }

        // The unclamped value goes to oldRawValue, and rawValue is then clamped to 0..1.
        oldRawValue = rawValue = raw;

        if (rawValue > 1)
        {
            rawValue = 1;
        }
        else if (rawValue < 0)
        {
            rawValue = 0;
        }

        BoxCollider box = gameObject.collider as BoxCollider;
        Vector3 boxSize = box.size;
        // With a collider width of 200 and raw 0.25, the sprite gets width 50 and x offset -75, so
        // a centre-pivoted sprite keeps its left edge at -100, level with a collider centred on
        // the origin.
        float h = boxSize.x;
        float w = h * rawValue;
        float sx =(w - h) / 2;

        Vector3 localP = new Vector3(sx, mSprite.transform.localPosition.y, mSprite.transform.localPosition.y);

        Vector3 localS = new Vector3(w, mSprite.transform.localScale.y, mSprite.transform.localScale.y);
        mSprite.transform.localPosition = localP;
        mSprite.transform.localScale = localS;
    }

    public void SetLabelText(string labelText)
    {
        if(mLabel == null)
        {
            return;
        }

        // The text is stored even when hidden, so a later hover can show it.
        strOldLable = strLable = labelText;

        if(mLabelAlwaysShow)
        {
            mLabel.text = strLable;
        }
    }
}
