/*
 * Wraps one animation FX set sheet and passes through its FX list and audio. It also builds a
 * special effect from the sheet's named special effect entry on first read of SpecialEffect, and
 * keeps that result until Init or Clear drops it.
 */
using UnityEngine;
using System.Collections.Generic;

public class AnimationFxSet
{
    public BellaZo.AnimationFxSetSheet Sheet;

    private SpecialEffect mSpecialEffect;

    public AnimationFxSet()
    {
        Sheet = null;
        mSpecialEffect = null;
    }

    public List<BellaZo.AnimationFxSheet> FX
    {
        get
        {
            if (Sheet == null)
            {
                return null;
            }
            return Sheet.FX;
        }
    }

    public SpecialEffect SpecialEffect
    {
        get
        {
            if (mSpecialEffect == null)
            {
                if (Sheet == null || string.IsNullOrEmpty(Sheet.SpecialEffect))
                {
                    return null;
                }
                BellaZo.SpecialEffectSheet sheet = T3GameClient.Singleton<SheetManager>.GetInstance().GetSpecialEffectSheet(Sheet.SpecialEffect);
                // The result is cached only when the lookup finds a sheet; if it is missing, every
                // read repeats the lookup and returns null.
                if (sheet != null)
                {
                    mSpecialEffect = SpecialEffect.GetBuiledSpecialEffect(sheet);
                }
            }
            return mSpecialEffect;
        }
    }

    public BellaZo.AudioSheet Audio
    {
        get
        {
            if (Sheet == null)
            {
                return null;
            }
            return Sheet.Audio;
        }
    }

    public void Clear()
    {
        Sheet = null;
        mSpecialEffect = null;
    }

    public void Init(BellaZo.AnimationFxSetSheet sheet)
    {
        if (sheet == null)
        {
            // A null sheet leaves the current Sheet and cached effect untouched.
            return;
        }
        Sheet = sheet;
        // The cache is dropped so the next SpecialEffect read rebuilds from the new sheet.
        mSpecialEffect = null;
    }
}
